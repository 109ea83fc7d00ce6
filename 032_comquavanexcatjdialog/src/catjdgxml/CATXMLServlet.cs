using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.catjdghtml;

namespace com.quavanex.catjdialog.catjdgxml
{
	/// <summary>
	/// The "xml" servlet, which applets talk to: "Root" names the widget by its path, "ID" the
	/// window's renderer. The message is the request's XML body, else a &lt;Message&gt; whose
	/// attributes are the other parameters. The widget's XML renderer processes it; the answer is
	/// its response, marked Refresh="1" when the page is to be shown again.
	/// </summary>
	public class CATXMLServlet : CATServlet
	{
		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			System.String root = iRequest.getParameter("Root");
			CATDialog dialog = (root != null) ? CATDialog.findDialog(iSession, root) : null;
			System.String cls = (dialog != null) ? dialog.getExtensionClass(dialog.GetType().FullName, "xml") : null;
			if (cls == null)
			{
				iRequest.sendError(404);
				return;
			}
			CATXMLNode message;
			if (iRequest.getContentLength() > 0 && "POST".Equals(iRequest.getMethod()))
				message = CATXMLNode.createNode(iRequest.getInput());
			else
			{
				message = new CATXMLNode("Message");
				for (java.util.Enumeration e = iRequest.getParameterNames(); e.hasMoreElements(); )
				{
					System.String name = (System.String) e.nextElement();
					if (!name.Equals("Root") && !name.Equals("ID"))
						message.setAttr(name, iRequest.getParameter(name));
				}
			}
			CATXMLRenderer renderer = new CATXMLRenderer();
			CATNotificationList notifications = new CATNotificationList();
			((CATXMLWidgetRenderer) CATDialogDefinition.newInstance(cls)).process(notifications, dialog, message, renderer);
			notifications.send();
			CATDocumentManager window = CATDocumentManager.getDocumentManager(dialog);
			if (window != null && CATHTMLRenderer.getRenderer(window).takeChanged())
				renderer.getResponse().setAttr("Refresh", "1");
			iRequest.setContentType("text/xml; charset=utf-8");
			java.io.PrintWriter writer = iRequest.getWriter();
			renderer.getResponse().streamNode(writer);
			writer.flush();
		}
	}
}
