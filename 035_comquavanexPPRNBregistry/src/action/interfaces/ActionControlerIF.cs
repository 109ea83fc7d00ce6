using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
	/// <summary>
	/// Gives what an action of a web-service session does.
	/// </summary>
	[JavaInterface]
	public interface ActionControlerIF
	{
		ActionCtrlIF getActionControler(SessionToken iSessionToken, System.String iActionID, PortalUID[] iUids);
	}
}
