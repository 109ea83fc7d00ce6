using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A dialog built from a definition (resources/dialog/&lt;Name&gt;.XMLDlg) whose callbacks are
	/// methods of its controller: itself when it is a subclass, else the controller object the
	/// definition names. onCreate is called once the dialog stands in its window.
	/// </summary>
	public class CATUserDialog : CATDialog
	{
		internal System.Object _controller;
		private bool _created;

		public CATUserDialog()
		{
		}

		public CATUserDialog(CATDialog iParent, System.String iName, System.String iDialogName) : base(iParent, iName)
		{
			CATXMLNode root = CATDialogDefinition.read(getSession(), iDialogName);
			CATDialogDefinition.build(this, iDialogName, root, CATDialogDefinition.controllerFor(this, root));
		}

		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
		}

		/// <summary>
		/// Calls onCreate of this dialog's controller, and of the user dialogs it holds, once.
		/// </summary>
		internal static void create(CATDialog iDialog, System.String iData)
		{
			for (java.util.Enumeration e = iDialog.getChildren(); e.hasMoreElements(); )
				create((CATDialog) e.nextElement(), iData);
			CATUserDialog dialog = iDialog as CATUserDialog;
			if (dialog == null || dialog._created)
				return;
			dialog._created = true;
			CATCallbackSource.invoke(dialog._controller != null ? dialog._controller : dialog, "onCreate", dialog, new CATNotification("Create"), iData);
		}
	}
}
