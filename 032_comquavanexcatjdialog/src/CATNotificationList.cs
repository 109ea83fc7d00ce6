using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The notifications a page's post gives, each with the widget that sends it; they are sent
	/// in order once every posted value is in its widget.
	/// </summary>
	public class CATNotificationList
	{
		private java.util.Vector _dialogs = new java.util.Vector();
		private java.util.Vector _notifications = new java.util.Vector();

		public virtual void add(CATDialog iDialog, CATNotification iNotification)
		{
			_dialogs.addElement(iDialog);
			_notifications.addElement(iNotification);
		}

		public virtual void send()
		{
			for (int i = 0; i < _dialogs.size(); i++)
				((CATDialog) _dialogs.elementAt(i)).sendNotification((CATNotification) _notifications.elementAt(i));
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
