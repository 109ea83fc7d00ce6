using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>
	/// Shows the navigator's errors to the user.
	/// </summary>
	public class CATMessageServices
	{
		/// <summary>
		/// Shows the error, and the errors under it, in a message box of that type (2: an error)
		/// in the dialog's window; titled by "error_title" of the PPRNBbase catalog.
		/// </summary>
		public static void displayError(CATDialog iDialog, int iType, CATError iError)
		{
			CATDocumentManager window = CATDocumentManager.getDocumentManager(iDialog);
			if (window != null)
				window.errorBox(iError, iDialog.getSession().getMessageCatalog().get("PPRNBbase", "error_title"), iType);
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
