/*
 * Holds a link widget's URL: setURL stores the string as given, null included, and getURL returns
 * it, which is null until it is set.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A link to a URL.
	/// </summary>
	public class CATWebLink : CATDialog
	{
		public CATWebLink()
		{
		}

		public CATWebLink(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private System.String _url;

		public virtual void setURL(System.String iURL)
		{
			_url = iURL;
		}

		public virtual System.String getURL()
		{
			return _url;
		}
	}
}
