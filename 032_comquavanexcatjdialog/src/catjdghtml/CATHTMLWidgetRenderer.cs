using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The renderer of one kind of widget in a page, found by the class name the widget's
	/// getExtensionClass gives for "html": it writes the widget's HTML and turns the messages the
	/// page sends for the widget into notifications.
	/// </summary>
	public abstract class CATHTMLWidgetRenderer
	{
		public abstract void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition);

		public virtual void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}

		public virtual CATSize computeSize(CATDialog iDialog)
		{
			return new CATSize(400, 300);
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
