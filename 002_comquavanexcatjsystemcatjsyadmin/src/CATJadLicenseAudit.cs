namespace com.quavanex.catjsystem.catjsyadmin {
    using System;
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem.catjsylm;
    
    
    // <summary> A License Viewer </summary>
    // <remarks> No remarks </remarks>
    public class CATJadLicenseAudit {
        
        public com.quavanex.catjdialog.CATDialogBox _Box;
        
        public com.quavanex.catjdialog.CATTextField _Field;
        
        public com.quavanex.catjdialog.CATLabel _Status;
        
        // <summary> API to close the dialog </summary>
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public virtual void onClose(com.quavanex.catjdialog.CATDialog iDialog,
                com.quavanex.catjdialog.CATNotification iNotif, System.Object iData) {
            CATDocumentManager dm = CATDocumentManager.getDocumentManager(iDialog);
            dm.unstack();
        }
        
        // <summary> API to check the authorization of a product </summary>
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public virtual void onAudit(com.quavanex.catjdialog.CATDialog iDialog,
                com.quavanex.catjdialog.CATNotification iNotif, System.Object iData) {
            System.String product = this._Field.getText();
            CATLM lm = CATLicenseServer.getLM(iDialog.getSession());
            CATLMContext context = CATLicenseServer.getContext(iDialog.getSession());
            // The framework check comes first, so a name that passes both checks is reported as a
            // framework. lm is used directly, with no null check.
            if ((lm.isFrameworkAuthorized(context, product, 2) == true)) {
                this._Status.setTitle("Framework Authorized");
            }
            else {
                if ((lm.isProductAuthorized(context, product) == true)) {
                    this._Status.setTitle("Product Authorized");
                }
                else {
                    this._Status.setTitle("Not Authorized");                   
                }
            }
        }
    }
}
