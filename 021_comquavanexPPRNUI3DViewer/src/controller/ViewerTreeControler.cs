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
/// Listens for session end and only writes the user id to the console.
/// </summary>
public class ViewerTreeControler : CATISessionListener
{
	/*Arbre du dialog*/

	public CATTree _tree;

	
	//CATISessionListener
	public virtual void  close(CATSession iSession)
	{
		// Logging is the only work done when the session closes.
		System.Console.Out.WriteLine("Session over :" + iSession.getUserID());
	}
}
}
