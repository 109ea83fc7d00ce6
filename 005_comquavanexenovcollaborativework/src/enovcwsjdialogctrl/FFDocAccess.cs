using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.interfaces;
using com.quavanex.lcajnavmessage.utils;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	/// <summary>
	/// The servlet "FFDocAccess" of the workspace's links (ENOVWorkspace, WSURLConvertor):
	/// /FFDocAccess[/name]?DOCID=&lt;document id&gt;. A workspace's document (adapter Workspace) is
	/// answered when the user may read its workspace: an uploaded one with the bytes of the document
	/// it stands for (PersistencyService), a link with a redirect to its URL, a bookmark with a
	/// redirect to the download of the object it marks (pprwsdownload); a document of the
	/// persistency itself with its bytes. 404 for no such document, 403 for a workspace the user
	/// may not read.
	/// </summary>
	public class FFDocAccess : CATServlet
	{
		private static CATTrace _trace = CATTrace.getTrace("FFDocAccess");

		public override void request(String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			String docid = iRequest.getParameter("DOCID");
			PortalUID uid = (docid != null) ? PortalUIDTreeUtils.extractRealPUID(PortalUIDServices.convertToUID(docid)) : null;
			if (_trace.isActivated()) _trace.println("FFDocAccess DOCID=" + docid);
			if (uid == null)
			{
				iRequest.sendError(404);
				return;
			}
			PortalUID content = uid;
			if ("Workspace".Equals(uid.getAdapter()))
			{
				LORDELORAccess access = LORDELORAccessFactory.getAccess(iSession);
				ENOVMap document = (ENOVMap) access.getAllFromDocument(uid.ToString()).elementAt(0);
				if (document == null)
				{
					iRequest.sendError(404);
					return;
				}
				if (!ENOVACLUtils.canUserReadWorkspaceElement(iSession, uid))
				{
					iRequest.sendError(403);
					return;
				}
				String path = access.getArgs(document, "Document_Path");
				if (path.StartsWith("http:") || path.StartsWith("https:") || path.StartsWith("ftp:"))
				{
					iRequest.sendRedirect(path);
					return;
				}
				content = PortalUIDServices.convertToUID(path);
				if (content == null)
				{
					iRequest.sendError(404);
					return;
				}
				if (!PersistencyService.ADAPTER.Equals(content.getAdapter()))
				{
					iRequest.sendRedirect(CATServletManager.getURI(iSession, "pprwsdownload") + "?PortalUID=" + EncodeDecodeString.encode(content.ToString()));
					return;
				}
			}
			PersistencyService service = PersistencyService.getPersistencyService(iSession);
			if (service == null)
			{
				iRequest.sendError(404);
				return;
			}
			sbyte[] bytes;
			try
			{
				DocumentStreamerIF stream = service.loadDocument(iSession, content).getDocumentStreamer();
				stream.openStream(iSession);
				bytes = new sbyte[stream.getSize()];
				int done = 0, n;
				while (done < bytes.Length && (n = stream.read(bytes, done, bytes.Length - done)) > 0)
					done += n;
				stream.closeStream(iSession);
			}
			catch (com.quavanex.pprnbpersistency.exception.PersistencyException e)
			{
				_trace.printStackTrace(e);
				iRequest.sendError(404);
				return;
			}
			iRequest.setContentType(getMimeType(content.getExtension()));
			iRequest.setContentLength(bytes.Length);
			iRequest.getOutput().write(bytes);
		}

		private static String getMimeType(String iExtension)
		{
			switch ((iExtension != null) ? iExtension.ToLowerInvariant() : "")
			{
				case "txt": return "text/plain";
				case "htm": case "html": return "text/html";
				case "xml": return "text/xml";
				case "gif": return "image/gif";
				case "jpg": case "jpeg": return "image/jpeg";
				case "png": return "image/png";
				case "pdf": return "application/pdf";
				default: return "application/octet-stream";
			}
		}
	}
}
