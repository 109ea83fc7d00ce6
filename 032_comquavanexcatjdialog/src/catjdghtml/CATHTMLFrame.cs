using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The browser frame a window's page is shown in.
	/// </summary>
	public class CATHTMLFrame
	{
		private CATDocumentManager _window;

		public CATHTMLFrame(CATDocumentManager iWindow)
		{
			_window = iWindow;
		}

		/// <summary>
		/// The URL of the window's page (where applets post back their commands).
		/// </summary>
		public virtual System.String getFullURL()
		{
			return CATServletManager.getURI(_window.getSession(), "html") + "/?window=" + System.Uri.EscapeDataString(_window.getName());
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
