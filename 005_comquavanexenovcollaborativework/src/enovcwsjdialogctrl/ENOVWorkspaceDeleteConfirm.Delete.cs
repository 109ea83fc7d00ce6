/*
 * Deletes a confirmed workspace or document through the LORDELOR access and answers the row's
 * status from the message catalog, with an English default. A deletion that goes through passes
 * the workspace that held the object to refresh, which adds it to _parentRefresh. deleteBookmark
 * takes the same path as deleteDocument.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjsystem;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;

	/// <summary>
	/// The deletions confirmed: a workspace with all it holds, a document or a bookmark taken out
	/// of its workspace. Each answers the status shown in its row (catalog WorkspaceDeleteConfirm:
	/// "Deleted", "NotDeleted") and adds the workspace that held it to the workspaces to refresh.
	/// </summary>
	public partial class ENOVWorkspaceDeleteConfirm
	{
		static ENOVWorkspaceDeleteConfirm()
		{
			_trace = CATTrace.getTrace("ENOVWorkspaceDeleteConfirm");
			_updateWsNotification = new ENOVWorkspaceNotification();
		}

		/// <summary>
		/// Returns the catalog text for iKey, or iDefault when the catalog has none.
		/// </summary>
		private String status(CATSession iSession, String iKey, String iDefault)
		{
			String text = iSession.getMessageCatalog().@get("WorkspaceDeleteConfirm", iKey);
			return (text != null) ? text : iDefault;
		}

		private void refresh(String iFather)
		{
			if (iFather == null)
				return;
			// The empty first element is added only once, so deleting from A and then from B
			// leaves "", A, B; deleting twice from A adds A twice.
			if (_parentRefresh.isEmpty())
				_parentRefresh.addElement("");
			_parentRefresh.addElement(iFather);
		}

		private String deleteContainer(CATSession iSession, PortalUID iUID)
		{
			LORDELORAccess access = LORDELORAccessFactory.getAccess(iSession);
			String wid = PortalUIDTreeUtils.extractRealPUID(iUID).ToString();
			// An id with no workspace record is answered Not deleted, and nothing is removed or
			// refreshed.
			if (access.getAllFromWorkspace(wid).isEmpty())
				return status(iSession, "NotDeleted", "Not deleted");
			String father = access.getWS_FatherFromWS_Child(wid, "" + iSession.getUserID());
			access.deleteAllChildren(wid);
			if (_trace.isActivated()) _trace.println("ENOVWorkspaceDeleteConfirm.deleteContainer " + wid);
			refresh(father);
			return status(iSession, "Deleted", "Deleted");
		}

		private String deleteDocument(CATSession iSession, PortalUID iUID)
		{
			LORDELORAccess access = LORDELORAccessFactory.getAccess(iSession);
			String did = PortalUIDTreeUtils.extractRealPUID(iUID).ToString();
			String father = access.getWSFatherIDWithDID(did);
			// A document that no workspace holds is answered Not deleted, and nothing is
			// refreshed.
			if (father == null)
				return status(iSession, "NotDeleted", "Not deleted");
			access.deleteDocument(did, father);
			if (_trace.isActivated()) _trace.println("ENOVWorkspaceDeleteConfirm.deleteDocument " + did + " from " + father);
			refresh(father);
			return status(iSession, "Deleted", "Deleted");
		}

		private String deleteBookmark(CATSession iSession, PortalUID iUID)
		{
			return deleteDocument(iSession, iUID);
		}
	}
}
