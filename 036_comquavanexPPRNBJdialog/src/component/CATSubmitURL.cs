using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
	/// <summary>
	/// A widget that has the browser go to a URL (a download...) as soon as the page that holds
	/// it is shown (CATSubmitURL_html).
	/// </summary>
	public class CATSubmitURL : CATDialog
	{
		private System.String _url;

		public CATSubmitURL()
		{
		}

		public CATSubmitURL(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		public virtual void setURL(System.String iURL)
		{
			_url = iURL;
		}

		public virtual System.String getURL()
		{
			return _url;
		}

		[JavaFlags(4)]
		public override System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			return "html".Equals(iExtension) ? "com.quavanex.PPRNBJdialog.component.CATSubmitURL_html" : null;
		}
	}
}
