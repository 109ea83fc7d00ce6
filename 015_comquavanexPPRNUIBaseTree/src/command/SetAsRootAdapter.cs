/*
 * Offers Set as root for a single selected object of type directory, but only inside the widget
 * named BaseTreeWD, with the widget name compared without regard to case.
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
	public class SetAsRootAdapter : ActionAdapterContextIF
	{
		///
		/// @implements ActionAdapterContextIF::getActionsOn
		///
		public virtual ActionRepSet getActionsOn(LORDELORActionContext iContext, PortalUID[] iUri) 
		{
			// Test if we are in the right widget
			ActionRepSet result = null;
			// A null context skips the widget test, while a context with no widget context, or
			// with another widget, returns null at once.
			if (iContext!=null)
			{
				LORDELORWidgetDialogContextIF widgetC=iContext.getContainerContext();
				if (widgetC!=null)
				{
					if (!widgetC.getWidgetName().Equals("BaseTreeWD", StringComparison.OrdinalIgnoreCase))
						return result;
				}
				else
					return result; // No WidgetContext
			}


			if ( (iUri!=null) && (iUri.Length==1) )
			{
				System.Console.Error.WriteLine("AddRootAdapter type="+iUri[0].getType());
				// The type test ignores case, so DIRECTORY and directory both match.
				if (iUri[0].getType().Equals("directory", StringComparison.OrdinalIgnoreCase))
				{
					result = new ActionRepSet();
					result.addActionRep(new ActionRep("SetAsRoot", "Set as root", "", "$/I_PNRSetAsRoot.gif", true));
				}
			}
			return result;
		}
	}
}
