using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// What the renderers need to know of the browser, read from its User-Agent: its type
	/// (0 another browser, 1 Internet Explorer) and whether it runs on Windows.
	/// </summary>
	public class CATBrowserProperties
	{
		private System.String _userAgent;

		private CATBrowserProperties(System.String iUserAgent)
		{
			_userAgent = (iUserAgent != null) ? iUserAgent : "";
		}

		public static CATBrowserProperties get(System.String iUserAgent)
		{
			return new CATBrowserProperties(iUserAgent);
		}

		public virtual int getType()
		{
			return (_userAgent.IndexOf("MSIE") >= 0 || _userAgent.IndexOf("Trident/") >= 0) ? 1 : 0;
		}

		public virtual bool isWindows()
		{
			return _userAgent.IndexOf("Windows") >= 0;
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
