using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.resource;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// The properties of a user interface, from its file under resources/ (none: no properties).
	/// A list is a property whose value names its items, separated by commas.
	/// </summary>
	public class UIProperties
	{
		private System.String _path;
		private java.util.Properties _properties;

		public UIProperties(System.String iPath)
		{
			_path = iPath;
		}

		private java.util.Properties getProperties(bool iReload)
		{
			if (_properties == null || iReload)
			{
				try
				{
					_properties = new JExtProperties(_path, null);
				}
				catch (java.io.IOException e)
				{
					_properties = new java.util.Properties();
				}
			}
			return _properties;
		}

		/// <summary>
		/// The items of the list (iReload: the file read again first).
		/// </summary>
		public virtual java.util.Enumeration getPropNameList(System.String iList, bool iReload)
		{
			java.util.Vector names = new java.util.Vector();
			System.String value = getProperties(iReload).getProperty(iList);
			if (value != null)
			{
				java.util.StringTokenizer tokens = new java.util.StringTokenizer(value, ",");
				while (tokens.hasMoreTokens())
				{
					System.String name = tokens.nextToken().Trim();
					if (name.Length > 0)
						names.addElement(name);
				}
			}
			return names.elements();
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
