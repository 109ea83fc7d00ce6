using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBbase.uid
{
	/// <summary>
	/// The identifier of an object of the navigator: the adapter that serves it, the environment
	/// it lives in, its id in that environment and its type, with named parameters (a Nickname...).
	/// Its string form is "UID/&lt;adapter&gt;/&lt;environment&gt;/&lt;id&gt;.&lt;type&gt;?name=value&amp;name=value", the values
	/// URL-encoded; the type is what follows the last dot before the parameters.
	/// </summary>
	public class PortalUID
	{
		public const System.String PREFIX = "UID/";

		private System.String _adapter;
		private System.String _environment;
		private System.String _id;
		private System.String _type;
		private java.util.Vector _names = new java.util.Vector();
		private java.util.Hashtable _values = new java.util.Hashtable();

		public PortalUID(System.String iAdapter, System.String iEnvironment, System.String iID, System.String iType)
		{
			_adapter = iAdapter;
			_environment = iEnvironment;
			_id = iID;
			_type = (iType != null) ? iType : "";
		}

		public static PortalUID getPortalUID(System.String iAdapter, System.String iEnvironment, System.String iID, System.String iType)
		{
			return new PortalUID(iAdapter, iEnvironment, iID, iType);
		}

		/// <summary>
		/// The identifier of that string form; null when the string is not one.
		/// </summary>
		public static PortalUID getPortalUID(System.String iUID)
		{
			if (iUID == null || !iUID.StartsWith(PREFIX, StringComparison.Ordinal))
				return null;
			System.String rest = iUID.Substring(PREFIX.Length);
			int slash1 = rest.IndexOf('/');
			int slash2 = (slash1 > 0) ? rest.IndexOf('/', slash1 + 1) : -1;
			if (slash2 < 0)
				return null;
			System.String adapter = rest.Substring(0, slash1);
			System.String environment = rest.Substring(slash1 + 1, slash2 - slash1 - 1);
			rest = rest.Substring(slash2 + 1);
			System.String parameters = null;
			int question = rest.IndexOf('?');
			if (question >= 0)
			{
				parameters = rest.Substring(question + 1);
				rest = rest.Substring(0, question);
			}
			int dot = rest.LastIndexOf('.');
			if (dot < 0)
				return null;
			PortalUID uid = new PortalUID(adapter, environment, rest.Substring(0, dot), rest.Substring(dot + 1));
			if (parameters != null)
			{
				java.util.StringTokenizer tokens = new java.util.StringTokenizer(parameters, "&");
				while (tokens.hasMoreTokens())
				{
					System.String parameter = tokens.nextToken();
					int equal = parameter.IndexOf('=');
					if (equal > 0)
						uid.addParameter(java.net.URLDecoder.decode(parameter.Substring(0, equal)), java.net.URLDecoder.decode(parameter.Substring(equal + 1)));
				}
			}
			return uid;
		}

		public static bool isUIDFormat(System.String iUID)
		{
			return getPortalUID(iUID) != null;
		}

		public virtual System.String getAdapter()
		{
			return _adapter;
		}

		public virtual System.String getEnvironment()
		{
			return _environment;
		}

		public virtual System.String getID()
		{
			return _id;
		}

		public virtual void setID(System.String iID)
		{
			_id = iID;
		}

		public virtual System.String getType()
		{
			return _type;
		}

		public virtual void setType(System.String iType)
		{
			_type = (iType != null) ? iType : "";
		}

		/// <summary>
		/// The extension of the object: its type, which for a file is its file extension.
		/// </summary>
		public virtual System.String getExtension()
		{
			return _type;
		}

		/// <summary>
		/// Sets a parameter; one already set of that name takes the new value.
		/// </summary>
		public virtual void addParameter(System.String iName, System.String iValue)
		{
			if (iName == null)
				return;
			if (!_names.contains(iName))
				_names.addElement(iName);
			_values.put(iName, (iValue != null) ? iValue : "");
		}

		public virtual void setParameter(System.String iName, System.String iValue)
		{
			addParameter(iName, iValue);
		}

		public virtual System.String getParameter(System.String iName)
		{
			return (System.String) _values.get(iName);
		}

		/// <summary>
		/// The parameters, name to value; an empty table when there are none.
		/// </summary>
		public virtual java.util.Hashtable extractParameters()
		{
			return (java.util.Hashtable) _values.clone();
		}

		public virtual System.String toStringWithoutParameters()
		{
			return PREFIX + _adapter + "/" + _environment + "/" + _id + "." + _type;
		}

		public override System.String ToString()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder(toStringWithoutParameters());
			for (int i = 0; i < _names.size(); i++)
			{
				System.String name = (System.String) _names.elementAt(i);
				text.Append(i == 0 ? "?" : "&").Append(java.net.URLEncoder.encode(name)).Append('=').Append(java.net.URLEncoder.encode((System.String) _values.get(name)));
			}
			return text.ToString();
		}

		public virtual bool equals(System.Object iObject)
		{
			return Equals(iObject);
		}

		public override bool Equals(System.Object iObject)
		{
			return iObject is PortalUID && ToString().Equals(iObject.ToString());
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
