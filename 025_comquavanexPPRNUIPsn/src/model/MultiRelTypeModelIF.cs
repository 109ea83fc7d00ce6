/*
 * Model contract for nodes joined by more than one relationship type. It lists the available and
 * primary types per node, says whether a node has several, and fetches children along one chosen
 * type under a parent link.
 */
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using System;

namespace com.quavanex.PPRNUIPsn.model
{ 
	public interface MultiRelTypeModelIF
	{
		java.util.Vector getAvailableRelTypes(CATSession session, PortalUID nodeID);

		java.util.Vector getPrimaryRelTypes(CATSession session, PortalUID nodeID);

		LORDELORGraphNodeIF[] getChildren(CATSession session, string relType, PortalUID nodeID, PortalUID linkFatherID);

		Boolean hasMultipleRelTypes(CATSession session, PortalUID nodeID);
	}
}
