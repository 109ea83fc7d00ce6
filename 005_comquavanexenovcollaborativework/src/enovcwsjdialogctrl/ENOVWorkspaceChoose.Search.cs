using System;
using java.util;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.services;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	/// <summary>
	/// The workspaces found: those of the users' folders (folder category "userdefault") that the
	/// user may read, whose name and owner match the two criteria (the combos' "equals to",
	/// "beginning with", "ending with", "containing"; an empty value matches all). A workspace is
	/// shown ("show") when the user's root workspace holds a bookmark of it; "AddHide" bookmarks a
	/// hidden one there, or takes a shown one's bookmark out.
	/// </summary>
	public partial class ENOVWorkspaceChoose
	{
		private static bool matches(String iValue, int iMode, String iCriterion)
		{
			if (iCriterion == null || iCriterion.Length == 0)
				return true;
			if (iValue == null)
				return false;
			switch (iMode)
			{
				case 1: return iValue.StartsWith(iCriterion, StringComparison.Ordinal);
				case 2: return iValue.EndsWith(iCriterion, StringComparison.Ordinal);
				case 3: return iValue.IndexOf(iCriterion, StringComparison.Ordinal) >= 0;
				default: return iValue.Equals(iCriterion);
			}
		}

		/// <summary>
		/// The bookmark of the workspace in the user's root workspace; null when it is hidden.
		/// </summary>
		private static String getShownBookmark(LORDELORAccess iAccess, String iRoot, String iWorkspace)
		{
			ENOVContainer documents = iAccess.getDocsFromWSID(iRoot);
			for (int i = 0; i < documents.size(); i++)
			{
				ENOVMap document = (ENOVMap) documents.elementAt(i);
				if (iWorkspace.Equals(iAccess.getArgs(document, "Document_Path")))
					return iAccess.getArgs(document, "Document_ID");
			}
			return null;
		}

		public void onSearch(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATSession session = iDialog.getSession();
			LORDELORAccess access = LORDELORAccessFactory.getAccess(session);
			String root = ENOVWorkspaceTreeModel.getUserRoot(session);
			WSName.removeAllElements();
			WSID.removeAllElements();
			WSOwnerID.removeAllElements();
			WSCreationDate.removeAllElements();
			state.removeAllElements();
			int folders = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.FolderClassificationUtils.getInstance(session).declareCategory("userdefault");
			ENOVContainer workspaces = access.getAllWorkspaceRoot("" + folders);
			for (int i = 0; i < workspaces.size(); i++)
			{
				ENOVMap workspace = (ENOVMap) workspaces.elementAt(i);
				String name = access.getArgs(workspace, "Workspace_Name");
				String owner = access.getArgs(workspace, "Workspace_OwnerID");
				if (!matches(name, _Combo1.getSelectionIndex(), _NameWSValue.getText()) || !matches(owner, _Combo2.getSelectionIndex(), _OwnerWSValue.getText()))
					continue;
				if (!ENOVACLUtils.canUserReadWorkspace(session, workspace))
					continue;
				String id = access.getArgs(workspace, "Workspace_ID");
				WSName.addElement(name);
				WSID.addElement(id);
				WSOwnerID.addElement(owner);
				WSCreationDate.addElement(access.getArgs(workspace, "Workspace_CreateDate"));
				state.addElement(java.lang.Boolean.valueOf(getShownBookmark(access, root, id) != null));
			}
			if (_trace.isActivated())
				_trace.println("ENOVWorkspaceChoose.onSearch: " + WSName.size() + " workspaces");
			initializeTable(iDialog);
		}

		/// <summary>
		/// Shows the selected workspaces that are hidden, hides those shown.
		/// </summary>
		public void onAddLink(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATSession session = iDialog.getSession();
			LORDELORAccess access = LORDELORAccessFactory.getAccess(session);
			String root = ENOVWorkspaceTreeModel.getUserRoot(session);
			int[] rows = _Workspaces.getSelectedRow();
			for (int i = 0; rows != null && i < rows.Length; i++)
			{
				String id = (String) WSID.elementAt(rows[i]);
				String bookmark = getShownBookmark(access, root, id);
				if (bookmark != null)
					access.deleteDocument(bookmark, root);
				else
					BookmarkService.bookmarkElement(session, PortalUIDServices.convertToUID(root), (String) WSName.elementAt(rows[i]), PortalUIDServices.convertToUID(id));
			}
			Vector parameters = new Vector();
			parameters.addElement("");
			parameters.addElement(root);
			CATHookup.getHookup(session).sendNotification(new ENOVWorkspaceNotification(parameters));
			onSearch(iDialog, iNotification, iData);
		}
	}
}
