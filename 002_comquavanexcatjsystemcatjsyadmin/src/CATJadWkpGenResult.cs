/*
 * Shows a hex-encoded result string, taken from the document manager that owns the dialog, in a
 * text field, and closes on a done click. displayResults decodes that string, and clickDone
 * unstacks the owning manager.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjdialog;

namespace com.quavanex.catjsystem.catjsyadmin {
public class CATJadWkpGenResult : CATUserDialog {
    public CATTextField _resultGen;

    public CATJadWkpGenResult(CATDialog iParent, String iName)
        : base(iParent, iName, "CATJadWkpGenResult") {
    }
    public CATJadWkpGenResult()
        : base() {
    }
    public void clickDone(CATDialog iDialog, CATNotification iNotification, Object iData) {
        CATDocumentManager aa;
        aa = CATDocumentManager.getDocumentManager(iDialog);
        aa.unstack();
    }
    public void displayResults(CATDialog iDialog, CATNotification iNotification, Object iData) {
        String aa;
        aa = CATDocumentManager.getDocument(iDialog);
        // If decoding returns null, the field shows a fixed fallback message instead of being left
        // blank.
        aa = CATUtilities.decodeFromHexString(aa);
        if (aa != null)
            this._resultGen.setText(aa);
        else this._resultGen.setText("No information!");
    }
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227076)]
    public override Object MemberwiseClone() {
        ObjectImpl.clone((Object)this);
        return base.MemberwiseClone();
    }
}

}
