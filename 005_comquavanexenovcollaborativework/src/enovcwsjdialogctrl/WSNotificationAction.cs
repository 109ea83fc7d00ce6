/*
 * Carries an action request as a string array whose first element is the action ID and whose
 * remaining elements are portal UID strings; getActionID and getPortalUID read that layout back,
 * the latter converting each UID string through PortalUIDServices. Equality and hashing depend
 * only on the runtime class, so any two instances of this class compare equal.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	#region Using definitions

	using System;
	using com.ms.vjsharp.lang;
	//-----------------------------------------

	#endregion

	using CATCallbackSource = com.quavanex.catjdialog.CATCallbackSource;
	using CATHookup = com.quavanex.catjdialog.CATHookup;
	using CATHookupNotification = com.quavanex.catjdialog.CATHookupNotification;
	using CATNotification = com.quavanex.catjdialog.CATNotification;
	using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
	using PortalUIDServices = com.quavanex.PPRNBbase.uid.PortalUIDServices;
	
	public class WSNotificationAction : CATHookupNotification
	{
		/// <summary>
		/// Index 0 holds the action ID and indices 1 onward hold UID strings; both getters need it
		/// to be non-null.
		/// </summary>
		public String[] arraystr;
		
		public WSNotificationAction(Object iObject)
			:base(iObject)
		{
			arraystr = null;
			}

		public WSNotificationAction(Object iObject, String[] arraystr) 
			:base(iObject)
		{
			this.arraystr = null;
			this.arraystr = arraystr;
		}

	//-----------------------------------------------------
	// Implementation of methods from the CATHookupNotification class
	//-----------------------------------------------------
	public String getActionID()
	{
		return arraystr[0];
	}
	//-----------------------------------------------------
	// Implementation of methods from the CATHookupNotification class
	//-----------------------------------------------------
	public PortalUID[] getPortalUID()
	{
		// The result is one shorter than the array because index 0 is skipped: for {id, a, b} it
		// returns two UIDs converted from a and b.
		PortalUID[] _uids = new PortalUID[arraystr.Length -1];
		for(int i=1; i<arraystr.Length; i++)
		{
			PortalUID _uid = PortalUIDServices.convertToUID(arraystr[i]);
			_uids[i-1] =_uid;
		}
		return _uids;
	}
	//-----------------------------------------------------
	// Implementation of methods from the Object class
	//-----------------------------------------------------
	// Overrides Object.equals - two notifications are equal
	// when they are of the same class
	public override bool Equals(Object obj)
	{
		return (ObjectImpl.getClass(obj).Equals(ObjectImpl.getClass(this)));
	}
	//-----------------------------------------------------
	// Overrides Object.hashCode
	//-----------------------------------------------------
	public override int GetHashCode()
	{
		Object classObject = ObjectImpl.getClass(this);
		// Hashes the class object, in step with Equals, so instances that compare equal share a
		// hash.
		return (classObject is String) ? StringImpl.hashCode((String) classObject) : classObject.GetHashCode();
	}
} // End of class WSNotificationAction
}
