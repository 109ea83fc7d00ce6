/*
 * Notification named "Refresh Tree Notification". Equality and hash ignore all fields and use only
 * the runtime type, so every instance matches every other.
 */
using com.quavanex.catjdialog;
using System;

namespace com.quavanex.PPRNUIPsn.@event
{ 
	public class CATGraphRefreshTreeNotification : CATNotification
	{
		private String _key;

		public CATGraphRefreshTreeNotification() : base("Refresh Tree Notification")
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
