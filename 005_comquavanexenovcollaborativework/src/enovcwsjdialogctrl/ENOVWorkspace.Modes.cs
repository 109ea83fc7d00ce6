namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using java.util;
	using com.ms.vjsharp.lang;
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	using com.quavanex.enovfederationaccess.enovfedeutils;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;

	/// <summary>
	/// The workspace shown in the table: the user's home (his root workspace, made with his
	/// content on first use) or a workspace, with the workspaces it holds that the user may read,
	/// then its documents.
	/// </summary>
	public partial class ENOVWorkspace
	{
		private CATTableModel _model;

		static ENOVWorkspace()
		{
			_trace = CATTrace.getTrace("ENOVWorkspace");
			_updateWsNameNotification = new ENOVWorkspaceNotification();
		}

		/// <summary>
		/// Called by the toolkit once the dialog stands in its window, and by the toolbar's
		/// "Create": a new workspace in the workspace shown (ENOVWorkspaceCreate).
		/// </summary>
		public override void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			if (!(iNotification is CATMenuNotification))
			{
				base.onCreate(iDialog, iNotification, iData);
				return;
			}
			CATDocumentManager.getDocumentManager(iDialog).stack("ENOVWorkspaceCreate", CATUtilities.encodeBinary(StringImpl.getBytes(WSID)));
		}

		/// <summary>
		/// The toolbar's "AddLink": a link document in the workspace shown (DocumentLinkCreate).
		/// </summary>
		public void onAddLink(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATDocumentManager.getDocumentManager(iDialog).stack("DocumentLinkCreate", CATUtilities.encodeBinary(StringImpl.getBytes(WSID)));
		}

		public void modeWorkspaceHome(CATDialog iDialog)
		{
			WSID = ENOVWorkspaceTreeModel.getUserRoot(_Frame.getSession());
			mode = "Home";
			initializeTable(iDialog);
		}

		public void modeDocumentList(CATDialog iDialog, String iWID)
		{
			WSID = iWID;
			mode = "NotHome";
			initializeTable(iDialog);
		}

		/// <summary>
		/// Reads the workspace WSID: its name, owner and ACL, the workspaces it holds or bookmarks
		/// that the user may read, and its documents.
		/// </summary>
		public void initializeTable(CATDialog iDialog)
		{
			CATSession session = _Frame.getSession();
			LORDELORAccess access = LORDELORAccessFactory.getAccess(session);
			WSProperties = access.getAllFromWorkspace(WSID);
			WName = access.getArgs(WSProperties, "Workspace_Name");
			WOWNER = access.getArgs(WSProperties, "Workspace_OwnerID");
			_acl = new CATACL();
			try
			{
				_acl.unstream(new ENOVBLOBUtil(debug).Decode_in_FileInputStream1Time(access.getArgs(WSProperties, "Workspace_ACL")));
			}
			catch (java.io.IOException e)
			{
				_trace.printStackTrace(e);
			}
			workspace_id.removeAllElements();
			workspace_name.removeAllElements();
			workspace_ownerid.removeAllElements();
			ENOVContainer children = access.getAllWSChild(WSID);
			for (int i = 0; i < children.size(); i++)
			{
				ENOVMap child = (ENOVMap) children.elementAt(i);
				if (!ENOVACLUtils.canUserReadWorkspace(session, child))
					continue;
				workspace_id.addElement(access.getArgs(child, "Workspace_ChildID"));
				workspace_name.addElement(access.getArgs(child, "Workspace_Name"));
				workspace_ownerid.addElement(access.getArgs(child, "Workspace_OwnerID"));
			}
			document_id.removeAllElements();
			document_path.removeAllElements();
			document_name.removeAllElements();
			document_check.removeAllElements();
			ENOVContainer documents = access.getDocsFromWSID(WSID);
			for (int i = 0; i < documents.size(); i++)
			{
				ENOVMap document = (ENOVMap) documents.elementAt(i);
				// A bookmark of a workspace (a shared one chosen into the home) is that workspace.
				ENOVMap marked = access.getAllFromWorkspace(access.getArgs(document, "Document_Path"));
				if (!marked.isEmpty())
				{
					if (ENOVACLUtils.canUserReadWorkspace(session, marked))
					{
						workspace_id.addElement(access.getArgs(document, "Document_Path"));
						workspace_name.addElement(access.getArgs(marked, "Workspace_Name"));
						workspace_ownerid.addElement(access.getArgs(marked, "Workspace_OwnerID"));
					}
					continue;
				}
				document_id.addElement(access.getArgs(document, "Document_ID"));
				document_path.addElement(access.getArgs(document, "Document_Path"));
				document_name.addElement(access.getArgs(document, "Document_Name"));
				document_check.addElement(access.getArgs(document, "Document_Check"));
			}
			workspace_size = workspace_id.size();
			if (_trace.isActivated())
				_trace.println("ENOVWorkspace.initializeTable " + WSID + " (" + mode + "): " + workspace_size + " workspaces, " + document_id.size() + " documents");
			_Content.setSelectedRow(null);
			_model.refreshContent();
		}
	}
}
