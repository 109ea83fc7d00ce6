using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// Walks the graph of an adapter level by level.
	/// </summary>
	[JavaInterface]
	public interface GraphWalkerIF
	{
		GraphNodeIF[] expand(CATSession session, PortalUID startNodeId, int numberOflevels);
		int expandCount(CATSession session, PortalUID startNodeId, int numberOflevels);
	}
}
