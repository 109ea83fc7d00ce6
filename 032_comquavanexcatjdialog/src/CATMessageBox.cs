using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A message shown over the window of a dialog: made with the dialog and the text, it is
	/// shown on the window's next page.
	/// </summary>
	public class CATMessageBox
	{
		public CATMessageBox(CATDialog iParent, System.String iMessage)
		{
			CATDocumentManager window = CATDocumentManager.getDocumentManager(iParent);
			if (window != null)
				window.MessageBox(iParent.getNLS("Title", ""), iMessage, 0);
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
