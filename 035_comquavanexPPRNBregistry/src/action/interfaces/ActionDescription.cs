using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
	/// <summary>
	/// An action a widget offers on objects (ActionDescriptionImpl).
	/// </summary>
	[JavaInterface]
	public interface ActionDescription
	{
		System.String getLabel();
		System.String[] getTypes();
		System.String getIcon();
		System.String getMethodActionName();
	}
}
