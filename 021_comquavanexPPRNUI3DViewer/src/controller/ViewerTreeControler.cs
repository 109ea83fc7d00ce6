using System;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNBregistry.services.register.local;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.debug;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services;
using com.quavanex.PPRNUI3DViewer.controller.model;
using com.quavanex.PPRNUI3DViewer.controller.settings;

namespace com.quavanex.PPRNUI3DViewer.controller
{	
/// <summary>
/// Controller of the tree of local files (LORDELOR3DExplorer); told of the session's end, it
/// only writes the user id to the console.
/// </summary>
public class ViewerTreeControler : CATISessionListener
{
	/*Arbre du dialog*/

	public CATTree _tree;

	/// <summary>
	/// The tree of the shared directories of the user's explorer settings, with the registry's
	/// actions in its contextual menus.
	/// </summary>
	public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		LocalFileTreeModel model = new LocalFileTreeModel(CATXMLNode.createNode(new java.io.StringReader(LORDELOR3DExplorerSettings.readDatas(iDialog.getSession()))));
		model.setContextualMenuModel(new ActionMenuModel(_tree, null));
		_tree.setModel(model);
		_tree.expandKey(_tree.getRootKey());
	}

	
	//CATISessionListener
	public virtual void  close(CATSession iSession)
	{
		// Logging is the only work done when the session closes.
		System.Console.Out.WriteLine("Session over :" + iSession.getUserID());
	}
}
}
