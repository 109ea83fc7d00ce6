using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A cookie of a request: its name and value, and the domain and path it was set for (null when
	/// not given). The servlet manager keeps the cookies of the request being served in the session's
	/// volatile property "CATCookies" (a CATCookie[]).
	/// </summary>
	public class CATCookie
	{
		private System.String _name;
		private System.String _value;
		private System.String _domain;
		private System.String _path;

		public CATCookie(System.String iName, System.String iValue, System.String iDomain, System.String iPath)
		{
			_name = iName;
			_value = iValue;
			_domain = iDomain;
			_path = iPath;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public virtual System.String getValue()
		{
			return _value;
		}

		public virtual System.String getDomain()
		{
			return _domain;
		}

		public virtual System.String getPath()
		{
			return _path;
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
