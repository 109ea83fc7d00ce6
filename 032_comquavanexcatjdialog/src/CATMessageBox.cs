using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A message shown over the window of a dialog, on its next page.
	/// </summary>
	public class CATMessageBox
	{
		public CATMessageBox(CATDialog iDialog, System.String iMessage)
		{
			CATDocumentManager window = CATDocumentManager.getDocumentManager(iDialog);
			if (window != null)
				window.MessageBox(iDialog.getNLS("MessageBox.Title", "Message"), iMessage, 1);
		}
	}
}
