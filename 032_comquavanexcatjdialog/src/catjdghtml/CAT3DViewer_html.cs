using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The 3D viewer in a page: the plug-in's &lt;object&gt; tag, with for the open viewer its
	/// identifier, the URL of each document ("Document1", "Document2"...) and its scripts
	/// ("Script1"...); with no viewer open, the empty tag. A document given by its URL is read
	/// from there; any other (an object's identifier) through the portal's download servlet
	/// (pprwsdownload/start?URL=...).
	/// </summary>
	public class CAT3DViewer_html : CATHTMLWidgetRenderer
	{
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CAT3DViewer viewer = (CAT3DViewer) iDialog;
			iDocumentWriter.writeln("<object class=\"viewer3d\" id=\"" + CATHTMLRenderer.escape(iDialog.getPath()) + "\" type=\"application/x-cat3dviewer\" width=\"" + iPosition.w + "\" height=\"" + iPosition.h + "\">");
			CATViewerDescriptor[] viewers = viewer.getDescriptors3D();
			for (int v = 0; viewers != null && v < viewers.Length; v++)
			{
				iDocumentWriter.writeln("<param name=\"ViewerID\" value=\"" + viewers[v].getViewerID() + "\">");
				System.String[] documents = viewers[v].getDocuments();
				for (int i = 0; i < documents.Length; i++)
					iDocumentWriter.writeln("<param name=\"Document" + (i + 1) + "\" value=\"" + CATHTMLRenderer.escape(getURL(iDialog.getSession(), documents[i])) + "\">");
				System.String[] scripts = viewers[v].getScripts();
				for (int i = 0; scripts != null && i < scripts.Length; i++)
					iDocumentWriter.writeln("<param name=\"Script" + (i + 1) + "\" value=\"" + CATHTMLRenderer.escape(scripts[i]) + "\">");
			}
			iDocumentWriter.writeln("</object>");
		}

		private static System.String getURL(CATSession iSession, System.String iDocument)
		{
			if (iDocument.IndexOf("://") > 0)
				return iDocument;
			return CATServletManager.getURI(iSession, "pprwsdownload") + "/start?URL=" + System.Uri.EscapeDataString(iDocument);
		}
	}
}
