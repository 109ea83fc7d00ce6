using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.catjdghtml;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The "portal" servlet: the workplace's start page, a link to the page of each document the
	/// install path defines (resources/dialog/*.XMLDlg) that the session may open by itself.
	/// </summary>
	public class CATPortalServlet : CATServlet
	{
		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			System.String[] documents = CATUtilities.searchFileNames(iSession.getEnv().getValue("CATInstallPath", null), CATDialogDefinition.FOLDER, CATDialogDefinition.EXTENSION);
			System.String title = iSession.getMessageCatalog().get("Portal", "Title");
			java.io.PrintWriter w = iRequest.getWriter();
			iRequest.setContentType("text/html; charset=utf-8");
			w.println("<!DOCTYPE html>");
			w.println("<html><head><meta charset=\"utf-8\"><title>" + CATHTMLRenderer.escape(title) + "</title><style>" + CATHTMLTheme.getStyleSheet(iSession) + "</style></head><body>");
			w.println("<div class=\"title\">" + CATHTMLRenderer.escape(title) + "</div><ul class=\"portal\">");
			for (int i = 0; i < documents.Length; i++)
				if (opensByItself(iSession, documents[i]))
					w.println("<li><a href=\"" + CATServletManager.getURI(iSession, "html") + "/" + CATHTMLRenderer.escape(documents[i]) + "\">" + CATHTMLRenderer.escape(documents[i]) + "</a></li>");
			w.println("</ul></body></html>");
			w.flush();
		}

		/// <summary>
		/// A document the session may open, and that opens with no document given.
		/// </summary>
		private static bool opensByItself(CATSession iSession, System.String iName)
		{
			CATXMLNode root = CATDialogDefinition.read(iSession, iName);
			return CATDialogDefinition.mayOpen(iSession, root) && !"required".Equals(root.getAttr("document", null));
		}
	}
}
