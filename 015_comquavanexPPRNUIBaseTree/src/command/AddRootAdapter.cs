/*
 * Offers the Add New Root action when exactly one object is selected and its type is roottree in
 * any letter case; any other selection gets null rather than an empty set.
 */
using System;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNUIBaseTree.command
{
	///
	///
	/// @stereotype adapter
	/// @usage Singleton
	public class AddRootAdapter : ActionAdapterContextIF
	{
		///
		/// @implements ActionAdapterContextIF::getActionsOn
		///
		public virtual ActionRepSet getActionsOn(LORDELORActionContext iContext, PortalUID[] iUri) 
		{
			ActionRepSet result = null;
			if ((iUri!=null) && (iUri.Length==1) )
			{
				// Writes the selected type to standard error on every call.
				System.Console.Error.WriteLine("AddRootAdapter type="+iUri[0].getType());
				if (iUri[0].getType().Equals("roottree", StringComparison.OrdinalIgnoreCase))
				{
					result = new ActionRepSet();
					result.addActionRep(new ActionRep("AddNewRoot", "Add New Root", "", "$/I_CMD_PNRCreateWSFav.gif", true));
				}
			}
			return result;
		}
		
	}
}
