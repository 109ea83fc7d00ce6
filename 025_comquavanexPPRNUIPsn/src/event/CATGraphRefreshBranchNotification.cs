/*
 * Notification carrying a Vector branch that is set once at construction and returned by
 * getBranch. Equality and hash use only the runtime type, so notifications with different branches
 * still compare equal.
 */
using com.quavanex.catjdialog;
using System;

namespace com.quavanex.PPRNUIPsn.@event
{ 
	public class CATGraphRefreshBranchNotification : CATNotification
	{
		private String _key;
		private java.util.Vector _branch;

		public CATGraphRefreshBranchNotification(java.util.Vector branch) : base("Refresh Branch Notification")
		{
			// Keeps the reference that was passed in, so later changes to that Vector show through
			// getBranch.
			_branch = branch;
		}

		public override bool Equals(Object iObject)
		{
			return iObject.GetType() == (this.GetType())? true: false;
		
		}

		public override int GetHashCode()
		{
		    return this.GetType().GetHashCode();
		}

		public virtual String getKey()
		{
			return _key;
		}


		public virtual java.util.Vector getBranch()
		{
			return _branch;
		}

		public override Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
