/*
 * Supplies a menu model for the node UIDs currently selected.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNUIPsn.model
{ 
	public interface CATGraphContextualMenu
	{
		CATMenuModel getContextualMenu(PortalUID[] selectedElts);
	}
}
