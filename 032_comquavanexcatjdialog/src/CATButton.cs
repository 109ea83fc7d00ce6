using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A push button; pressing it sends the Activate notification.
	/// </summary>
	public class CATButton : CATLabel
	{
		public CATButton()
		{
		}

		public CATButton(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		internal override void postAction(System.String iAction, CATNotificationList oNotifications)
		{
			oNotifications.add(this, new CATNotification("Activate"));
		}
	}
}
