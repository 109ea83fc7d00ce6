/*
 * Turns the SetAsRoot action into a controller that raises a BaseTreeNotification, passing the
 * notification type and the first selected UID recast as a DEFAULTTREEROOT root.
 */
using System;
using java.util;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using com.quavanex.PPRNUIBaseTree.notification;

namespace com.quavanex.PPRNUIBaseTree.command
{
  	
	///
	/// @stereotype controller
	/// @usage Singleton
	public class SetAsRootController: ActionControllerContextIF
	{
		///
		/// @implements ActionControllerContextIF::getActionController
		///
		public virtual ActionCtrlIF getActionController(LORDELORActionContext iContext, String iActionID, PortalUID[] iUri)
		{
			System.Console.Error.WriteLine("iContext=" + iContext+" portal="+iContext.getPortalID());

			ActionCtrl result = null;
			if (iActionID == "SetAsRoot")
			{
				// Only the first UID is used when several are selected, and an empty or null
				// selection gives null.
				if ((iUri != null) && (iUri.Length > 0))
				{
					// 2 Args in the notification BaseTreeNotification
					String[] args = new String[1+1]; //Notification type plus 1 arg
					args[0]=""+BaseTreeNotification.ADD_NEW_ROOT;
					// Arg 1 is a  favourite UID
					PortalUID rootFavUID=PortalUID.getPortalUID(iUri[0].getAdapter(), iUri[0].getEnvironment(),iUri[0].getID(),"DEFAULTTREEROOT");
					Hashtable param=iUri[0].extractParameters();
					String nickName=null;
					if (param!=null)
						nickName=(String)param.get("Nickname");
					if (nickName!=null)
						rootFavUID.addParameter("Nickname",nickName);
					args[1]=rootFavUID.ToString();
					
					result = new ActionCtrl("com.quavanex.PPRNUIBaseTree.notification.BaseTreeNotification" ,3,1, "JDialog" /*listener context*/, args);			
				}
			}
			return result;
		}
	}
}
