using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
	/// <summary>
	/// Gives what an action chosen in a widget does (registered by class name as Action.&lt;Name&gt;.Controller).
	/// </summary>
	[JavaInterface]
	public interface ActionControllerContextIF
	{
		ActionCtrlIF getActionController(LORDELORActionContext iContext, System.String iActionID, PortalUID[] iUri);
	}
}
