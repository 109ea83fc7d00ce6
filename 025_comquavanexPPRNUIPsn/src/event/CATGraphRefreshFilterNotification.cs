/*
 * Notification named "Filter Notification". Every instance compares equal to every other and
 * hashes alike, because only the runtime type is checked.
 */
using com.quavanex.catjdialog;
using System;

namespace com.quavanex.PPRNUIPsn.@event
{ 
	public class CATGraphRefreshFilterNotification : CATNotification
	{
		private String _key;

		public CATGraphRefreshFilterNotification() : base("Filter Notification")
		{
		}

		public override bool Equals(Object iObject)
		{
			// Needs an exact type match, so subclass instances never compare equal to this one.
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
