/*
 * Toolbar menu for the shared-directories settings dialog. It lists bt_Save, bt_Delete and bt_Undo
 * as flat items without icons, and LORDELOR3DExplorerSettings.OnToolBarCommand dispatches them.
 */
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.debug;

namespace com.quavanex.PPRNUI3DViewer.controller.settings.toolbar
{	
public class LORDELOR3DExplorerSettingsCmd : CATMenuModel
{
	private Vector lst_cmds;
		
	// CATMenuModel
	public virtual String getItemIcon(String iCommandID, Object iContext)
	{
		return null;
	}
	
	public virtual String getItemLabel(String iCommandID, Object iContext)
	{
		// Labels come from the dialog's NLS key made of the command and .Title, such as
		// bt_Save.Title, falling back to the command ID.
		if (iContext != null && iContext is CATDialog)
			return ((CATDialog) iContext).getNLS(iCommandID + ".Title", iCommandID);
		
		return iCommandID;
	}
	
	public virtual Enumeration getItems(String iCommandID, Object iContext)
	{
		// The list is built on the first call and reused after that; it holds no bt_Modify.
		if (lst_cmds == null)
		{
			lst_cmds = new Vector(3);
			
			lst_cmds.addElement("bt_Save");
			lst_cmds.addElement("bt_Delete");
			lst_cmds.addElement("bt_Undo");
		}
		
		return lst_cmds.elements();
	}
	
	public virtual bool isSubMenu(String iCommandID, Object iContext)
	{
		return false;
	}
	
	public virtual bool isCheckBox(String iCommandID, Object iContext)
	{
		return false;
	}
	
	public virtual bool isChecked(String iCommandID, Object iContext)
	{
		return false;
	}
}
}
