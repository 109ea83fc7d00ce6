/*
 * Carries a notification type and a root UID to listeners of BaseTreeNotification.
 * SetAsRootController builds its arguments as strings, and the two-argument constructor converts
 * them back into these fields.
 */
using com.quavanex.PPRNBbase.uid;
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUIBaseTree.notification
{
	public class BaseTreeNotification : CATHookupNotification
	{
		///
		/// @Design
		///

		private int _type;
		private PortalUID _rootURI;

		public const int ADD_NEW_ROOT = 1;
		
		///
		///
		/// @cmember constructor
		///
		public BaseTreeNotification() : base("BaseTreeNotification")
		{
		}
		
		///
		/// @cmember constructor
		///
		public BaseTreeNotification(System.Object iDialog, String[] iParams) : base("BaseTreeNotification")
		{
			// iParams needs at least two entries, the first a decimal integer, or parsing throws;
			// ADD_NEW_ROOT arrives as "1" and becomes 1.
			_type = System.Int32.Parse(iParams[0]);
			_rootURI = PortalUID.getPortalUID(iParams[1]);
		}
		/* --------------------------------*/
		/* ---- Accessors              ----*/
		/* --------------------------------*/
		/// <summary>
		/// eg. (ADD_NEW_ROOT)
		/// </summary>
		public virtual void setNotificationType(int iType) 
		{ 
			_type = iType;
		}

		public virtual int getNotificationType() 
		{
			return _type;
		}
		
		public virtual void setRootURI(PortalUID iRootURI) 
		{
			_rootURI = iRootURI;
		}

		public virtual PortalUID getRootURI() 
		{
			return _rootURI;
		}
	} 
     
}
