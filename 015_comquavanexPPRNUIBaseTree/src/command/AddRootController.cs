/*
 * Maps the AddNewRoot action ID, the one AddRootAdapter offers, to a controller naming
 * BaseTreeAddNewRootCmd; any other ID gives null.
 */
using System;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;

namespace com.quavanex.PPRNUIBaseTree.command
{
   
	
	///
	/// @stereotype controller
	/// @usage Singleton
	public class AddRootController: ActionControllerContextIF
   {
		///
		/// @implements ActionControllerContextIF::getActionController
		///
		public virtual ActionCtrlIF getActionController(LORDELORActionContext iContext, String iActionID, PortalUID[] iUri)
		{
			// iContext is dereferenced here, so a null context throws before the action ID is
			// checked.
			System.Console.Error.WriteLine("iContext=" + iContext+" portal="+iContext.getPortalID());
			ActionCtrl result = null;
			if (iActionID == "AddNewRoot")
			{
				result = new ActionCtrl("BaseTreeAddNewRootCmd", 2,1, "JDialog", null);
			}
			return result;
	   }
   }
}
