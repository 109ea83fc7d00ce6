/*
 * Supplies the action controller for a set of portal UIDs by building one ActionCtrl that names
 * WSNotificationAction with the "JDialog" kind and passes it the action ID and a UID string.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	#region Using definitions

	using System;
	using com.ms.vjsharp.lang;
	//-----------------------------------------

	#endregion

	using com.quavanex.catjwsinfra;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.PPRNBregistry.action.defaultkit;
	using com.quavanex.PPRNBregistry.action.interfaces;

	public class WSActionCtrl
		:  ActionControlerIF
	{
		public virtual ActionCtrlIF getActionControler(SessionToken sessionToken, String ActionID, PortalUID[] uids)
		{
			if(uids != null)
			{
				String [] strs = new String[2];
				
				// Index 0 holds the action ID and index 1 a UID string, the layout
				// WSNotificationAction reads back.
				strs[0] = ActionID;
				
				int count = uids.Length;
				for(int i=0; i < count; i++)
				{
					strs[1] = uids[i].ToString();
					ActionCtrlIF actionControler = 
						new ActionCtrl("com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl.WSNotificationAction",
						3, 
						1, 
						"JDialog", strs);

					// Returns inside the first pass, so the controller carries uids[0] only; an
					// empty or null array yields null.
					return actionControler;
				}
			}
			return null;
		}
	}

}
