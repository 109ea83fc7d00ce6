using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsylm;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Services of the dialogs: the licence check a command makes before it opens.
	/// </summary>
	public class CATJDialogServices
	{
		/// <summary>
		/// Asks the licence server for each product (its appearance: 1 at run time); the first
		/// product not granted to the session's user stops the dialog with an error.
		/// </summary>
		public static void checkLicenses(CATDialog iDialog, System.String[] iProducts, int[] iAppearances)
		{
			CATSession session = iDialog.getSession();
			CATLM lm = CATLicenseServer.getLM(session);
			CATLMContext context = CATLicenseServer.getContext(session);
			for (int i = 0; i < iProducts.Length; i++)
				if (!lm.isProductAuthorized(context, iProducts[i]))
					throw new CATError("CATJDialog", "No licence granted for " + iProducts[i]);
		}
	}
}
