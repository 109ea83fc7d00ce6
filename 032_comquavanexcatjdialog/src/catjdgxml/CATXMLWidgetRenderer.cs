using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgxml
{
	/// <summary>
	/// The renderer of one kind of widget for its applet, found by the class name the widget's
	/// getExtensionClass gives for "xml": it processes the XML message the applet sends and
	/// writes its answer into the renderer's response.
	/// </summary>
	public class CATXMLWidgetRenderer
	{
		public virtual void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer)
		{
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
