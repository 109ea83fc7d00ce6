using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBregistry.dialog.interfaces
{
	/// <summary>
	/// The widget an action is asked from, known by its widget name.
	/// </summary>
	[JavaInterface]
	public interface LORDELORWidgetDialogContextIF
	{
		System.String getWidgetName();
	}
}
