using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A node that a graph walker gives: its identifier, label, icon and whether it has children.
	/// </summary>
	[JavaInterface]
	public interface GraphNodeIF
	{
		PortalUID getId();
		System.String getType();
		System.String getIcon();
		System.String getLabel();
		bool hasChildren();
		GraphNodeIF[] getChildren();
	}
}
