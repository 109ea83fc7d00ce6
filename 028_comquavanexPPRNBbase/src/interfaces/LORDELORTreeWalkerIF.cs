using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// Walks the tree of an adapter: its root nodes and, on expand, the children of a node.
	/// </summary>
	[JavaInterface]
	public interface LORDELORTreeWalkerIF
	{
		void setContext(LORDELORRootContextIF context);
		LORDELORRootContextIF getContext();
		java.util.Enumeration getRoot(CATSession session, PortalUID rootUID, PortalUID parent);
		int expandCount(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels);
		java.util.Enumeration expand(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels);
	}
}
