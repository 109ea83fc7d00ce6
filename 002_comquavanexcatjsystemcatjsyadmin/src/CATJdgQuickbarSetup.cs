/*
 * Wizard dialog whose Next, Previous and Cancel handlers drive the _Wizard widget. Next advances a
 * page, or closes the dialog when the wizard reports its position as Finish. Previous steps back.
 * Cancel and finishing both unstack the document manager that owns the wizard.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjdialog;

namespace com.quavanex.catjsystem.catjsyadmin {
public class CATJdgQuickbarSetup : CATUserDialog {
    public CATWizard _Wizard;
    public CATTable _EnvTable;

    public CATJdgQuickbarSetup(CATDialog iParent, String iName)
        : base(iParent, iName, "CATJdgQuickbarSetup") {
		// Both constructors start with an empty environment vector, so the field is never null
		// after construction.
		this._environment = new java.util.Vector();
    }
    public CATJdgQuickbarSetup() {
		this._environment = new java.util.Vector();
    }
    public override void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData) {
    }
    public void onCancel(CATDialog iDialog, CATNotification iNotification, Object iData) {
        CATDocumentManager.getDocumentManager(this._Wizard).unstack();
    }
    public void onNext(CATDialog iDialog, CATNotification iNotification, Object iData) {
        this.movePage(true);
    }
    public void onPrevious(CATDialog iDialog, CATNotification iNotification, Object iData) {
        this.movePage(false);
    }
    private void movePage(bool iMoveNext) {
        if (iMoveNext) {
            // The position is compared to Finish before moving, so a Next click on the last page
            // closes the dialog instead of advancing.
            if (StringImpl.equals(this._Wizard.getPosition(), "Finish"))
                this.finish();
            else this._Wizard.moveNext();
        } else this._Wizard.movePrevious();
    }
    private void finish() {
        CATDocumentManager.getDocumentManager(this._Wizard).unstack();
    }
    private java.util.Vector _environment;

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227076)]
    public override Object MemberwiseClone() {
        ObjectImpl.clone((Object)this);
        return base.MemberwiseClone();
    }
}

}
