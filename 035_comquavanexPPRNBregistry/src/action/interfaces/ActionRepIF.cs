using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
	/// <summary>
	/// An action offered in a menu: its id, label and icon, and whether it can be chosen.
	/// </summary>
	[JavaInterface]
	public interface ActionRepIF
	{
		System.String getID();
		System.String getLabel();
		System.String getIcon();
		bool isEnabled();
	}
}
