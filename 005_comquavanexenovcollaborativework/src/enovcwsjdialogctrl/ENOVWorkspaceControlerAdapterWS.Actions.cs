using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.enovcollaborativeworkspace.services;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	/// <summary>
	/// What the workspace's actions (ENOVWorkspaceActionAdapterWS) do on the objects chosen:
	/// "SetAsCurrent" makes the workspace the session's current folder ("SetAsCurrentNode");
	/// "Bookmark" bookmarks the objects in the current folder (a refusal is the BookmarkException);
	/// "Delete" asks WorkspaceDeleteConfirm about them ("DeletedBoomarkObjects"); "EditWS",
	/// "CreateWS", "AddLink", "Createdoc" and "AddSharedWorkspace" stack WorkspaceProperties,
	/// ENOVWorkspaceCreateChild, DocumentLinkCreate, DocumentCreate and WorkspaceChoose on the
	/// workspace; "Open" opens the object's URL (its adapter's convertor).
	/// </summary>
	public partial class ENOVWorkspaceControlerAdapterWS
	{
		private static ActionCtrl stack(System.String iDialog, PortalUID iWorkspace)
		{
			System.String document = (iWorkspace != null) ? CATUtilities.encodeBinary(com.ms.vjsharp.lang.StringImpl.getBytes(iWorkspace.toStringWithoutParameters())) : null;
			return new ActionCtrl(iDialog, ActionCtrl.STACK_DIALOG, 1, "JDialog", new System.String[] { document });
		}

		public virtual ActionCtrlIF getActionController(CATSession iSession, System.String iSourceID, System.String iActionID, PortalUID[] iUids)
		{
			if (_trace.isActivated()) _trace.println("ENOVWorkspaceControlerAdapterWS.getActionController " + iActionID + " from " + iSourceID);
			PortalUID first = (iUids != null && iUids.Length > 0) ? iUids[0] : null;
			if ("SetAsCurrent".Equals(iActionID))
			{
				iSession.setProperty("SetAsCurrentNode", first);
				return null;
			}
			if ("Bookmark".Equals(iActionID))
			{
				BookmarkService.bookmarkElement(iSession, iUids);
				return null;
			}
			if ("Delete".Equals(iActionID))
			{
				iSession.setVolatileProperty("DeletedBoomarkObjects", iUids);
				return stack("WorkspaceDeleteConfirm", first);
			}
			if ("EditWS".Equals(iActionID))
				return stack("WorkspaceProperties", first);
			if ("CreateWS".Equals(iActionID))
				return stack("ENOVWorkspaceCreateChild", first);
			if ("AddLink".Equals(iActionID))
				return stack("DocumentLinkCreate", first);
			if ("Createdoc".Equals(iActionID))
				return stack("DocumentCreate", first);
			if ("AddSharedWorkspace".Equals(iActionID))
				return stack("WorkspaceChoose", first);
			if ("Open".Equals(iActionID) && first != null)
			{
				System.String className = WSRegisterManager.getRegistryValue(first.getAdapter() + ".Convertor");
				if (className == null)
					return null;
				System.String[] urls = ((ConvertorIF) java.lang.Class.forName(className).newInstance()).convertTo(iSession, new PortalUID[] { first });
				return (urls != null && urls.Length > 0 && urls[0] != null) ? new ActionCtrl(urls[0], ActionCtrl.OPEN_URL, 1, "JDialog", null) : null;
			}
			return null;
		}
	}
}
