/*
 * Supplies the menu model for the settings toolbar, which offers two commands, "bt_Delete" and
 * "bt_Default". Icons are chosen by command ID. Labels come from the context dialog's NLS key
 * "<id>.Title", or from the ID itself otherwise.
 */
using System;
using java.util;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUI3DViewer.settings.toolbar
{
	public class LORDELOR3DViewerToolBar : CATMenuModel
	{	
		public LORDELOR3DViewerToolBar()
		{
			lst_cmds = null;
		}

		public virtual String getItemIcon( String  iCommandID,  Object  iContext)
		{
			if("bt_Delete".Equals(iCommandID)) return "icons/small/I_CMD_JDGDel.gif";
			if("bt_Default".Equals(iCommandID))
				return "icons/small/I_CMD_pprrefresh.gif";
			return null;
		}

		public virtual String getItemLabel( String  iCommandID,  Object  iContext)
		{
			if((iContext != null) && (iContext is CATDialog))
				return ((CATDialog)iContext).getNLS(iCommandID + ".Title", iCommandID);
			else
				return iCommandID;
		}

		/// <summary>
		/// Builds the command list on the first call and reuses it. The same two commands are
		/// returned whatever the arguments are.
		/// </summary>
		public virtual Enumeration getItems( String  iCommandID,  Object  iContext)
		{
			if(lst_cmds == null)
			{
				lst_cmds = new Vector(3);
				lst_cmds.addElement("bt_Delete");
				lst_cmds.addElement("bt_Default");
			}
			return lst_cmds.elements();
		}

		public virtual bool isSubMenu( String  iCommandID,  Object  iContext)
		{
				return false;
		}

		public virtual bool isCheckBox( String  iCommandID,  Object  iContext)
		{
				return false;
		}

		public virtual bool isChecked( String  iCommandID,  Object  iContext)
		{
				return false;
		}

		private Vector lst_cmds;
	}
}
