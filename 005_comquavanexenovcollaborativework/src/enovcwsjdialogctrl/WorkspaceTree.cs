/*
 * Hosts the workspace tree dialog: onCreate checks licenses, installs an ENOVWorkspaceTreeModel on
 * _tree, expands its root and subscribes onHookup to ENOVWorkspaceNotification on the session
 * hookup. When such a notification arrives, onHookup refreshes the notified node, the root and the
 * previously current node. Widget ID and container come from the dialog itself when it was built
 * with a parent and name, otherwise from _tree, which must be assigned before those calls.
 */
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
	using com.quavanex.PPRNBregistry.dialog;

	using CATTrace = com.quavanex.catjsystem.CATTrace;


	public partial class WorkspaceTree : LORDELORWidgetDialog
	{
		//Le composant

		public CATTree _tree;

		private static ENOVWorkspaceNotification _updateWsNotification;
		private static CATTrace			_trace		= new CATTrace("ENOVCwsJDialogCtrl", "WorkspaceTree");
  
		//patch pour changement de feuille CAA.
		private	bool	IamUserDialog	= false;

		public WorkspaceTree(CATDialog iParent, String iName) 
			: base(iParent, iName, "WorkspaceTree")
	{
		// Only this constructor marks the dialog as the user dialog, which makes getWidgetID and
		// getContainerWdg answer for this object instead of _tree.
		IamUserDialog = true;
		_trace.println("Dans constructeur de WorkspaceTree");
	}
	//-------------------------------------------------------------------------
	// Constructor
	//-------------------------------------------------------------------------
	// used to create a workspace 
	public WorkspaceTree()
		: base()
	{
		// Leaves IamUserDialog false, so _tree must be set before getWidgetID or getContainerWdg
		// is called.
		_trace.println("Dans constructeur de WorkspaceTree vide !!!!!!!!!!!!!");
	}

	//-------------------------------------------------------------------------
	// Implements virtual method from AbstractLORDELORDialog
	//-------------------------------------------------------------------------
	public System.String getWidgetID()
	{
		if (IamUserDialog)
			return getPath();
		return _tree.getPath();
	}

	//-------------------------------------------------------------------------
	// Implements abstract method from LORDELORWidgetDialog
	//-------------------------------------------------------------------------
	public CATDialog getContainerWdg()
	{
		if (IamUserDialog)
			return this;
		return _tree;
	}
	//-------------------------------------------------------------------------
	// Methodes de gestion des evenements du widget
	//-------------------------------------------------------------------------
	public override void  onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData) 
	{
		// Check the license
		String[] productCode = new String[2];
		// Product codes and appearance values are paired by index, so both arrays hold two
		// entries.
		productCode[0] =  "W3N.prd";
		productCode[1] =  "LCN.prd";
		int[] appearance = new int[2];
		appearance[0] = 1;	// RunTime
		appearance[1] = 1;	// RunTime
		CATJDialogServices.checkLicenses(iDialog,productCode,appearance);

		_trace.println("Dans onCreate de WorkspaceTree");
		// The model is installed before expanding because the root key passed to expandKey comes
		// from this model.
		_tree.setKeyModel(new ENOVWorkspaceTreeModel(_tree, this, null));

		CATKeyTreeModel treeModel = _tree.getKeyModel();
		if (treeModel != null)
			_tree.expandKey(treeModel.getRootKey());

		CATHookup hookup = CATHookup.getHookup(iDialog.getSession());
		// The null-payload notification acts as the type key for the subscription, and the
		// callback is named by the string "onHookup", so renaming that method breaks the
		// subscription.
		hookup.addCallback(new ENOVWorkspaceNotification(null), this, "onHookup", null);

}
	public void onTreeSelect(CATDialog iDialog, CATNotification iNotification, Object iData) 
	{
	}
	//-----------------------------------------------------------------------------
	public void onTreeCommand(CATDialog iDialog, CATNotification iNotification, Object iData) 
	{
		_trace.println("Dans onTreeCommand");
	}
	public void onExpand(CATDialog iDialog, CATNotification iNotification, System.Object iData) 
	{
		_trace.println("Dans onExpand de WorkspaceTree");
	}
	//-----------------------------------------------------------------------------
	public void onHookup(CATDialog iDialog, CATNotification iNotification, Object iData) 
	{
		//Ce callback est appele lorsque l'on charge un document CATIA
		//il va refresher le webtrepTree s'il existe
		if(_trace.isActivated()) _trace.println("on est passe dans le onHookup de WorkspaceTreeModel");
		if(_trace.isActivated()) _trace.println("on est passe une notification de type :"+ ObjectImpl.getClass(iNotification).ToString());
		// Other notification types are ignored.
		if(iNotification is ENOVWorkspaceNotification)
		{
			_trace.println("Dans le hookup");
			ENOVWorkspaceNotification notif = (ENOVWorkspaceNotification)iNotification;
			// When the converted UID is null, only the root and the current node are refreshed.
			PortalUID nodeToRefreshUID = PortalUIDServices.convertToUID(notif.getWSid());
			// The cast relies on the key model still being the ENOVWorkspaceTreeModel installed in
			// onCreate.
			ENOVWorkspaceTreeModel _treeModel = (ENOVWorkspaceTreeModel)_tree.getKeyModel();
			_trace.println("_treeModel="+_treeModel);
			// The current node is captured before any refresh so that it can be refreshed last,
			// after the notified node and the root.
			PortalUID currentNode = _treeModel.getCurrentNode();

			_trace.println("On refresh le node PUID current =" + currentNode);
			_trace.println("On refresh le node PUID recup du hookup=" + nodeToRefreshUID);
			// Refreshes et met le focus dessus
			if (nodeToRefreshUID != null)
				_treeModel.refreshNode(nodeToRefreshUID.ToString());
			// refresh the root
			_treeModel.refreshNode(_treeModel.getRootKey());
			// Refreshes et met le focus sur le current node
			if (currentNode != null)
				_treeModel.refreshNode(currentNode.ToString());
		}
	}
	//---------------------------------------------------------------------------
	// Implementation of the user API
	//---------------------------------------------------------------------------
  
	public override com.quavanex.PPRNBregistry.action.interfaces.ActionDescription[] getSupportedActions()
	{
		return null;
	}
	// Call before copy done at the dialog level for IPPRWidgetDialogIF
	public void BookmarkPerformed(com.quavanex.PPRNBbase.uid.PortalUID[] iRootsID)
	{
	}
	public override String getCtrlName()
	{
		// Matches the name passed to the base constructor and the "WorkspaceTree" adapter that
		// WorkspaceMenuModel treats as a workspace action.
		return "WorkspaceTree";
	}
} // End of class WorkspaceTree
}
