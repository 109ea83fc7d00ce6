using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNUIPsn.model
{ 
	/// <summary>
	/// Tree model contract: gives a root node and the children of a node looked up by UID.
	/// </summary>
	public interface CATGraphModelKey
	{
		LORDELORTreeNodeIF getRoot();

        LORDELORTreeNodeIF[] getChildren(PortalUID nodeID);
	}
}
