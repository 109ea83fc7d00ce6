/*
 * Serves a one-level menu from a fixed array of command names, listed in array order at the top
 * level, each labelled by the dialog's message for it.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A flat menu of commands, each labelled by the dialog's message of that command's name.
	/// </summary>
	public class CATSimpleMenuModel : CATMenuModel
	{
		private CATDialog _dialog;
		private System.String[] _commands;

		public CATSimpleMenuModel(CATDialog iDialog, System.String[] iCommands)
		{
			_dialog = iDialog;
			// A null array becomes an empty one, so getItems loops over zero commands.
			_commands = (iCommands != null) ? iCommands : new System.String[0];
		}

		public virtual java.util.Enumeration getItems(System.String iCommand, System.Object iContext)
		{
			java.util.Vector items = new java.util.Vector();
			// Only the top level (a null command) has items; any other command gives an empty
			// enumeration.
			if (iCommand == null)
				for (int i = 0; i < _commands.Length; i++)
					items.addElement(_commands[i]);
			return items.elements();
		}

		public virtual System.String getItemLabel(System.String iCommand, System.Object iContext)
		{
			// The command name is passed as the default label when the dialog's messages are
			// looked up.
			return _dialog.getNLS(iCommand, iCommand);
		}

		public virtual System.String getItemIcon(System.String iCommand, System.Object iContext)
		{
			return null;
		}

		public virtual bool isSubMenu(System.String iCommand, System.Object iContext)
		{
			return false;
		}

		public virtual bool isCheckBox(System.String iCommand, System.Object iContext)
		{
			return false;
		}

		public virtual bool isChecked(System.String iCommand, System.Object iContext)
		{
			return false;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
