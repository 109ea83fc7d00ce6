using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
	/// <summary>
	/// What choosing an action does: its command and kind (2 a dialog stacked by name, 3 a hookup notification made by class name with the arguments, 5 a URL opened), its target and context, its arguments.
	/// </summary>
	[JavaInterface]
	public interface ActionCtrlIF
	{
		System.String getCommand();
		int getType();
		int getTarget();
		System.String getContext();
		System.String[] getArgs();
	}
}
