/*
 * Holds session-level controller state for workspace actions: a level-6 trace, read and write
 * security tokens looked up by name, and user, session token and generic-services references that
 * all start as null.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjwsinfra;
using com.quavanex.catjsystem.catjsypo;


using com.quavanex.PPRNBbase;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.pprgenericws;

using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	/**
	* @CEP Dialog
	*/
	public partial class ENOVWorkspaceControlerAdapterWS : ActionControllerSessionIF
	{
		static private CATTrace		_trace = CATTrace.getNewTrace(CATTrace.Level._6, "ENOVWorkspaceControlerAdapterWS");
		private CATIUser sid = null;
		private CATSecurityToken _readAccess = CATSecurityToken.get("Read Access");
		private CATSecurityToken _writeAccess = CATSecurityToken.get("Write Access");
		private SessionToken session = null;
		private IPPRGenericServices2 iws = null;
	}
}
