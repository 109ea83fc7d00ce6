using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using System;

namespace com.quavanex.PPRNUIPsn.model
{ 
	/// <summary>
	/// Graph model contract. It exposes one root or several, the roots added later, node lookup by
	/// session and UID, and the children of a node reached through a given parent link.
	/// </summary>
	public interface CATGraphModelLinkKey
	{
		LORDELORGraphNodeIF getRoot();

		Boolean isMultiRootSupported();

		LORDELORGraphNodeIF getNode(CATSession session, PortalUID puid);

		LORDELORGraphNodeIF[] getRoots();

		LORDELORGraphNodeIF[] getAddedRoots();

		LORDELORGraphNodeIF[] getChildren(PortalUID nodeID, PortalUID linkFatherID);
	}
}
