namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	#region Using definitions

	using System;
	using com.ms.vjsharp.lang;
	//-----------------------------------------

	#endregion

	using com.quavanex.catjdialog;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.PPRNBregistry.action.interfaces;
	using com.quavanex.PPRNBregistry.action.model;
	using com.quavanex.PPRNBregistry.dialog.interfaces;
	using com.quavanex.catjsystem;
	using com.quavanex.enovfederationaccess.enovfedeutils;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;


	/// <summary>
	/// Menu model for the workspace tree: actions run only when the user may read every selected
	/// element, and bookmark entries are swapped for the document they point to before the base
	/// model sees them.
	/// </summary>
	public partial class WorkspaceMenuModel : ActionMenuModel
	{
		private static CATTrace _trace;

		public WorkspaceMenuModel(CATDialog father, LORDELORWidgetDialogIF iWidgetDialog)
			: base(father, iWidgetDialog)
	{}
		//-----------------------------------------------------------------------------
		// Reimplementation of  ActionMenuModel.activateAction
		//-----------------------------------------------------------------------------
		/**
		 * if the action forbids if, for instance, this 
		 * model refuses the answer from the user, desactivate the Super.activateAction.
		 */
		public override void  activateAction(CATDialog iSource, int target, int idx, PortalUID[] uids) 
		{
			// Rights are checked on the UIDs as received, so a bookmark is judged by its own read
			// rights, not by those of its target.
			if (checkUserRights(iSource.getSession(), uids))
			{
				int nbUids = uids.Length;
				// The copy keeps the caller's array unchanged; only the copy gets resolved UIDs.
				PortalUID[] uidstmp = new PortalUID[nbUids];
				for (int i=0;
					i < nbUids; i++)
				{
					uidstmp[i] = uids[i];
					if (isBookmarkUid(uids[i]))
					{
						// A bookmark whose target can't be found leaves a null in the array, the
						// user is shown a message, and the action still goes ahead with that null
						// entry.
						uidstmp[i] = getBookmarkOriginalUid(uids[i]);
                        if (uidstmp[i] == null) displayErrorMessage(iSource, uids[i]);
						else if ( _trace.isActivated())
							_trace.println(" c une action sur un bookmark, on retourne la PUID d'origine:"
								+uidstmp[i]);
					}
					else if( _trace.isActivated())
						_trace.println(" c n'est pas une action sur un bookmark, on retourne PUID ="
							+uidstmp[i]);
				}
				// Base receives the same number of UIDs as the selection, in the same order, with
				// bookmarks replaced.
				base.activateAction(iSource, target, idx, uidstmp);
			}
			else
				displayRightErrorMessage(iSource);
		}
		//-----------------------------------------------------------------------------
		// Private methods
		//-----------------------------------------------------------------------------
		private void  displayErrorMessage(CATDialog iSource, PortalUID uid)
		{
			if (iSource != null)
			{
				CATMessageCatalog msgCatalog = iSource.getSession().getMessageCatalog();
				String titleErrorMsgBox = msgCatalog.getCatalog("Workspace").getProperty("TitleDeleteFatherMessageBox", "Document deleted");
				String detailsMsgBox = msgCatalog.getCatalog("Workspace").getProperty("DetailMessageBoxDeleteFather", "The document seems to have been deleted");
				// Error
				CATDocumentManager _msgMgr = CATDocumentManager.getDocumentManager(iSource);
				_msgMgr.MessageBox(titleErrorMsgBox, detailsMsgBox, 0);
			}
		} // End of method displayErrorMessage
		private void  displayRightErrorMessage(CATDialog iSource)
		{
			if (iSource != null)
			{
				// The notification carries one empty string, so a listener that reads the first
				// element as an id gets "" rather than a real node.
				java.util.Vector list = new java.util.Vector();
				list.addElement("");
				ENOVWorkspaceNotification notification = new ENOVWorkspaceNotification(list);
				CATHookup.getHookup(_session).sendNotification(notification);
			}
		} // End of method displayRightErrorMessage
		private bool isBookmarkUid(PortalUID uid)
		{
			bool isBookmark = false;
			// A UID counts as a bookmark only when its adapter is "Workspace" and its id starts
			// with "Bookmark"; a null id or a null UID gives false.
			if (uid != null && "Workspace".Equals(uid.getAdapter()))
			{
				String uidId = uid.getID();
				isBookmark = uidId != null && uidId.StartsWith("Bookmark") ? true : false;
			}
			return isBookmark;
		} // End of method isBookmarkUid
		/**
		 * From a bookmark UID, get all the document properties on the Bookmark object,
		 * and from one of them, indicated by the KEY DOCUMENT_PATH, get an instance of
		 * PortalUID of the original object
		 * @param uid : The PortalUID of an existing Bookmark
		 * @return null if no document is found, PortalUID of the original document if something is found
		 * @since V5R10
		 */
		private PortalUID getBookmarkOriginalUid(PortalUID uid)
		{
			PortalUID origUid = null;
			PortalUID realUid = PortalUIDTreeUtils.extractRealPUID(uid);

			if (realUid != null)
			{
				// Only the first element of the returned container is read; any further entries
				// are ignored.
				ENOVContainer docs = LORDELORAccessFactory.getAccess().getAllFromDocument(realUid.ToString());
				if (docs != null)
				{
					ENOVMap doc = (ENOVMap) docs.elementAt(0);
					if (doc == null || doc.isEmpty())
						origUid = null;
					else
					{
						// The original document's UID is stored as text under the "Document_Path"
						// key and parsed back into a UID.
						String strUid = LORDELORAccessFactory.getAccess().getArgs(doc, "Document_Path");
						origUid = PortalUIDServices.convertToUID(strUid);
					}
				}
			}
			return origUid;
		} // End of method getBookmarkOriginalUid
		private bool isWorkspaceAction(String iActionAdapter)
		{
			// Bookmarks are resolved for every action except those of the "WorkspaceTree" adapter,
			// which work on the bookmark node itself.
			return ("WorkspaceTree".Equals(iActionAdapter)) ? true : false;
		} // End of method isWorkspaceAction
		private bool checkUserRights(CATSession iSession, PortalUID[] iUids)
		{
			// A null array, or null entries in it, count as allowed; the loop stops at the first
			// element the user can't read.
			bool hasRight = true;
			if (iUids != null)
				for(int index = 0; hasRight && index < iUids.Length; index++)
					if (iUids[index] != null)
						hasRight = ENOVACLUtils.canUserReadWorkspaceElement(iSession,PortalUIDTreeUtils.extractRealPUID(iUids[index]));
			return hasRight;
		} // End of method checkUserRights
		//-----------------------------------------------------------------------------
		// Reimplementation of LORDELORModel methods
		//-----------------------------------------------------------------------------
		/**
    * From the PortalUID(s) get the list of action controllers.
    * Overload LORDELORModel.getController( source ) to be able to reload
    * other controllers without reloading the model.
    * @param source CATDialog
    * @param iActionAdapter adapter of the action  
    * @param iActionRep current action representation
    * @param uids array of PortalUID
    */
		public override ActionCtrlIF[] getActionController(CATDialog iSource, String iActionAdapter, ActionRepIF iActionRep, PortalUID[] uids)
		{
			// Stays null when rights are refused, so callers get no controllers.
			ActionCtrlIF[] controllers = null;
			if (checkUserRights(iSource.getSession(), uids))
			{
				PortalUID[] newUid = null;
				if (uids != null)
				{
					newUid = new PortalUID[uids.Length];
					bool isWsAction = isWorkspaceAction(iActionAdapter);
					for(int index = 0; index < uids.Length; index++)
					{
						newUid[index] = uids[index];
						// Workspace-tree actions keep bookmark UIDs as they are; every other
						// adapter gets the resolved original.
						if (!isWsAction && isBookmarkUid(uids[index]))
						{
							newUid[index] = getBookmarkOriginalUid(uids[index]);
                            if (newUid[index] == null) displayErrorMessage(iSource, uids[index]);
						}
					}
				}
				// A null uids array is passed through to base as null.
				controllers = base.getActionController(iSource, iActionAdapter, iActionRep, newUid);
			}
			else
				displayRightErrorMessage(iSource);

			return controllers;
		}
	} // End of class WorkspaceMenuModel
}
