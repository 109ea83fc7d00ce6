using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
	/// <summary>
	/// Offers the actions on objects of a session (registered by class name as Action.&lt;Name&gt;.Adapter).
	/// </summary>
	[JavaInterface]
	public interface ActionAdapterSessionIF
	{
		com.quavanex.PPRNBregistry.action.defaultkit.ActionRepSet getActionsOn(CATSession iSession, PortalUID[] iUids);
	}
}
