using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.dialog.interfaces
{
	/// <summary>
	/// A widget of the navigator: its name among the widgets, and the actions it offers.
	/// </summary>
	[JavaInterface]
	public interface LORDELORWidgetDialogIF
	{
		System.String getCtrlName();
		ActionDescription[] getSupportedActions();
	}
}
