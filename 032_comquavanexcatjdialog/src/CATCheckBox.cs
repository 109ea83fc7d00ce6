/*
 * Holds a check box's state: setState sets it without notification, setPostedValue sets it from a
 * posted form value.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A check box; a changed state sends the Change notification.
	/// </summary>
	public class CATCheckBox : CATDialog
	{
		public CATCheckBox()
		{
		}

		public CATCheckBox(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private bool _state;

		public virtual bool getState()
		{
			return _state;
		}

		public virtual void setState(bool iState)
		{
			_state = iState;
		}

		internal override void setPostedValue(System.String iValue, CATNotificationList oNotifications)
		{
			// Any non-empty value means checked, an empty one unchecked; an unchanged state queues
			// nothing.
			bool state = iValue.Length > 0;
			if (state == _state)
				return;
			_state = state;
			oNotifications.add(this, new CATNotification("Change"));
		}
	}
}
