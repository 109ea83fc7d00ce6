/*
 * Notification for adding a graph root, labelled "Add Root Notification". Equals and GetHashCode
 * look only at the runtime type, so any two instances of the same class count as equal and share a
 * hash code.
 */
using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUIPsn.@event
{
	public class CATGraphAddRootNotification : CATNotification
	{

		public override bool Equals(System.Object iObject)
        {
			if (iObject != null && iObject.GetType().Equals(this.GetType()))
				return true;
			else
				return false;
		}

        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }
        
		private readonly System.String _key;

		public CATGraphAddRootNotification():base("Add Root Notification")
		{ }

		
		public virtual System.String getKey()
        {
			return _key;
		}
    }
}
