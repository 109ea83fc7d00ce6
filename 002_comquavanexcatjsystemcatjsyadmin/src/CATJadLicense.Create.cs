/*
 * Lists the licence server's products in a table and marks those granted to the session's user;
 * create builds the list and the marks, onAPPLY recomputes them on the same list, and both rely on
 * updateSelection.
 */
namespace com.quavanex.catjsystem.catjsyadmin {
    using System;
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem.catjsylm;

    public partial class CATJadLicense {

        // <summary> Builds the list of the licence server's products; a product is checked when
        // the server grants it to the session's user. </summary>
        private void create(com.quavanex.catjdialog.CATDialog iDialog,
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            ProductList list = new ProductList(this, iDialog.getSession());
            // The selection is filled before the list becomes the table's model, so the granted
            // products are already marked when it is shown.
            this.updateSelection(iDialog.getSession(), list);
            this._Table.setKeyModel(list);
            this._Table.setSelectionMode(this._adminMode ? 2 : 0);
        }

        // <summary> Asks the licence server again which products it grants. </summary>
        public virtual void onAPPLY(com.quavanex.catjdialog.CATDialog iDialog,
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            ProductList list = (ProductList) this._Table.getKeyModel();
            // Before a model is set there is nothing to refresh.
            if (list == null)
                return;
            this.updateSelection(iDialog.getSession(), list);
            list.refreshContent();
        }

        private void updateSelection(CATSession iSession, ProductList iList) {
            CATLM lm = CATLicenseServer.getLM(iSession);
            CATLMContext context = CATLicenseServer.getContext(iSession);
            // Cleared first so a product no longer granted loses its mark; a null licence list
            // leaves the selection empty.
            this._selection.Clear();
            for (int i = 0; iList._listLicences != null && i < iList._listLicences.Length; i = (i + 1)) {
                bool granted = lm.isProductAuthorized(context, iList._listLicences[i]);
                if (this._trace.isTracing(com.quavanex.catjsystem.catjsymonitor.CATIMonitor.TRACE_LEVEL1))
                    this._trace.traceText(iList._listLicences[i] + (granted ? " granted" : " refused"));
                if (granted)
                    this._selection.Add(iList._listLicences[i]);
            }
        }

    }
}
