/*
 * Notification named "Refresh Add Root Notification". Its equality and hash depend only on the
 * runtime type, so every instance is interchangeable.
 */
using com.quavanex.catjdialog;
using System;

namespace com.quavanex.PPRNUIPsn.@event
{   
	public class CATGraphRefreshAddRootNotification : CATNotification
	{
		private String _key;

		public CATGraphRefreshAddRootNotification() : base("Refresh Add Root Notification") 
		{
		}

		public override bool Equals(Object iObject)
		{
			// Needs an exact type match, so a subclass instance never equals this one.
			return iObject.GetType() == this.GetType()? true: false;

		}

		public override int GetHashCode()
		{
		    return this.GetType().GetHashCode();
		}

		public virtual String getKey()
		{
			return _key;
		}

		public override Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
