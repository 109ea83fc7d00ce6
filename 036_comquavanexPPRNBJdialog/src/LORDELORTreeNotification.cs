using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// Tells the trees of the session that nodes changed: action 1, their children are to be
	/// read again; action 2, they are to be drawn again.
	/// </summary>
	public class LORDELORTreeNotification : CATHookupNotification
	{
		private PortalUID[] _nodeIds;
		private int _action;

		public LORDELORTreeNotification() : base("LORDELORTreeNotification")
		{
		}

		public LORDELORTreeNotification(PortalUID iNodeId, int iAction) : this(new PortalUID[] { iNodeId }, iAction)
		{
		}

		public LORDELORTreeNotification(PortalUID[] iNodeIds, int iAction) : base("LORDELORTreeNotification")
		{
			_nodeIds = iNodeIds;
			_action = iAction;
		}

		public virtual PortalUID[] getNodeIds()
		{
			return _nodeIds;
		}

		public virtual int getAction()
		{
			return _action;
		}
	}
}
