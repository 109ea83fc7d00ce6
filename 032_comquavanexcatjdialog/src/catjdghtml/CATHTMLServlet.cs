using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The "html" servlet: the page of a command window of the session ("window" parameter, the
	/// main window by default; a window named that has none yet is made when a document is named).
	/// GET /html/&lt;Name&gt; opens that document in the window (with the
	/// "document" parameter as its text) unless it is the one shown with that text; a post gives the
	/// page's values and action back to the widgets first. A window that records (CATRecord, its
	/// record support) records what opens and what is posted.
	/// </summary>
	public class CATHTMLServlet : CATServlet
	{
		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			CATSessionManager manager = CATSessionManager.getSessionManager(iSession);
			System.String name = iRequest.getParameter("window");
			CATDocumentManager window = (name != null) ? manager.getCommandWindow(name) : manager.getMainWindow();
			if (window == null && iPathInfo != null && iPathInfo.Trim('/').Length > 0)
				window = manager.newCommandWindow(name, true);
			if (window == null)
			{
				iRequest.sendError(404);
				return;
			}
			CATHTMLRenderer renderer = CATHTMLRenderer.getRenderer(window);
			try
			{
				System.String document = (iPathInfo != null) ? iPathInfo.Trim('/') : "";
				CATDialog current = window.getCurrentDocument();
				CATRecord record = window._internalGetRecordSupport() as CATRecord;
				System.String text = iRequest.getParameter("document");
				if (document.Length > 0 && (current == null || !current.getName().Equals(document) || (text != null && !text.Equals(CATDocumentManager.getDocument(current)))))
				{
					if (record != null)
						record.recordOpen(window.getName(), document, text);
					window.activate(document, text);
				}
				if ("POST".Equals(iRequest.getMethod()))
				{
					if (record != null)
						record.recordPost(window.getName(), iRequest.getParameters());
					renderer.post(iRequest, (java.util.Hashtable) iSession.getVolatileProperty("HTTP.Files"));
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable error = (e is java.lang.Throwable) ? (java.lang.Throwable) e : new java.lang.Throwable(e.GetType().Name + ": " + e.Message);
				CATTrace.getTrace("CATJDialog").printStackTrace(e);
				window.errorBox(error, "Error", 2);
			}
			iRequest.setContentType("text/html; charset=utf-8");
			java.io.PrintWriter writer = iRequest.getWriter();
			writer.print(renderer.renderPage());
			writer.flush();
		}
	}
}
