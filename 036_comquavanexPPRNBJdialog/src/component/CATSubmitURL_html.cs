using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;

namespace com.quavanex.PPRNBJdialog.component
{
	/// <summary>
	/// The page of a CATSubmitURL: a link to its URL, which the page follows when it is loaded.
	/// </summary>
	public class CATSubmitURL_html : CATHTMLWidgetRenderer
	{
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			System.String url = ((CATSubmitURL) iDialog).getURL();
			if (url == null)
				return;
			System.String id = CATHTMLRenderer.escape(iDialog.getPath());
			iDocumentWriter.writeln("<a class=\"submiturl\" id=\"" + id + "\" href=\"" + CATHTMLRenderer.escape(url) + "\">" + CATHTMLRenderer.escape(iDialog.getNLS("Title", url)) + "</a>");
			iDocumentWriter.writeln("<script>window.location.href=document.getElementById(\"" + id + "\").href;</script>");
		}
	}
}
