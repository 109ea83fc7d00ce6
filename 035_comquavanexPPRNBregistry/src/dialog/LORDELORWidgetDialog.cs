using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.dialog
{
	/// <summary>
	/// A widget of the navigator: a user dialog known by its widget name (getCtrlName), which
	/// offers actions, and which, when it is activated on the objects of its document
	/// (LORDELORActivateIF), is activated once it stands in its window.
	/// </summary>
	public class LORDELORWidgetDialog : CATUserDialog, LORDELORWidgetDialogIF, LORDELORWidgetDialogContextIF
	{
		public LORDELORWidgetDialog()
		{
		}

		public LORDELORWidgetDialog(CATDialog iParent, System.String iName, System.String iDialogName) : base(iParent, iName, iDialogName)
		{
		}

		public virtual System.String getCtrlName()
		{
			return getName();
		}

		public virtual ActionDescription[] getSupportedActions()
		{
			return null;
		}

		public virtual System.String getWidgetName()
		{
			return getCtrlName();
		}

		public override void onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			if (this is LORDELORActivateIF)
				((LORDELORActivateIF) this).activate();
		}
	}
}
