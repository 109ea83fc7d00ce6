/*
 * Lists the products known to the session's license manager in a table keyed by product name, with
 * each row's check state read from the shared _selection list. onCreate and onCreateAll differ
 * only in the _adminMode flag they set before both delegate to create. onOK runs onAPPLY and then
 * onClose, which unstacks the dialog. The nested ProductList loads and sorts the names once at
 * construction. MenuModel offers a single Reset command whose label comes from the table's NLS.
 */
namespace com.quavanex.catjsystem.catjsyadmin {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem.catjsylm;
    
    
    // <summary> Main class to list the licenses </summary>
    // <remarks> No remarks </remarks>
    public partial class CATJadLicense {
        
        /// <summary>
        /// Its NLS supplies the column title and menu labels for both nested models.
        /// </summary>
        public com.quavanex.catjdialog.CATTable _Table;
        
        public com.quavanex.catjdialog.CATOptionPanel _Option;
        
        /// <summary>
        /// Depends on the entry point: false after the constructor and onCreate, true after
        /// onCreateAll.
        /// </summary>
        private bool _adminMode;
        
        private CATIMonitor _trace;
        
        /// <summary>
        /// Product names counted as checked; ProductList.getState tests membership with the row
        /// key, which is the product name.
        /// </summary>
        private System.Collections.ArrayList _selection;
        
        // <summary> API to create the license dialog interface </summary>
        // <param name="iDialog"> The dialog object </param>
        // <param name="iNotification"> The notification object </param>
        // <param name="iData"> Optional data object </param>
        // <remarks> No remarks </remarks>
        public virtual void onCreate(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            this._adminMode = false;
            this.create(iDialog, iNotification, iData);
        }
        
        // <summary> API to signifiy the administration mode </summary>
        // <param name="iDialog"> The dialog object </param>
        // <param name="iNotification"> The notification object </param>
        // <param name="iData"> Optional data object </param>
        // <remarks> No remarks </remarks>
        public virtual void onCreateAll(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            this._adminMode = true;
            this.create(iDialog, iNotification, iData);
        }
       
        // <summary> API to close the dialog </summary>
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public virtual void onClose(com.quavanex.catjdialog.CATDialog iDialog,
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            CATDocumentManager.getDocumentManager(iDialog).unstack();
        }
        
        public virtual void onOK(com.quavanex.catjdialog.CATDialog iDialog,
                com.quavanex.catjdialog.CATNotification iNotification,
                System.Object iData) {
            // Order matters: apply runs first, then onClose unstacks the dialog.
            this.onAPPLY(iDialog, null, null);
            this.onClose(iDialog, null, null);
        }
        
        // <summary> Default constructor </summary>
        // <remarks> No remarks </remarks>
        public CATJadLicense() {
            this._adminMode = false;
            // Trace monitor obtained under the "License" name.
            this._trace = CATMonitorManager.get("License");
            this._selection = new System.Collections.ArrayList();
        }
        
        // <summary> Utility class to handle the license list </summary>
        // <remarks> No remarks </remarks>
        private class ProductList : CATKeyTableModel {
            
            public System.String[] _listLicences;
            
            private CATSession _Session;
            
            private CATJadLicense cATJadLicense;
            
            /// <summary>
            /// With no license manager or no product array, _listLicences stays null and
            /// getKeyCount reports zero rows.
            /// </summary>
            public ProductList(CATJadLicense container, CATSession iSession) {
                this.cATJadLicense = container;
                this._listLicences = null;
                CATLM lm = CATLicenseServer.getLM(iSession);
                if ((null != lm)) {
                    CATLMProduct[] array = lm.getProductArray();
                    if ((array != null)) {
                        this._listLicences = new System.String[array.Length];
                        for (int i = 0; (i < array.Length); i = (i + 1)) {
                            this._listLicences[i] = array[i].getName();
                        }
                        // Names are sorted in place with the string comparator, so rows appear in
                        // sorted order rather than license manager order.
                        CATSortServices.sort(((System.Object[])(this._listLicences)), CATSortServices.getStringComparator(true), true);
                    }
                }
            }
            
            public override int getColumnCount() {
                return 1;
            }
            
            public override System.String getColumnTitle(int iCol) {
                return this.cATJadLicense._Table.getNLS("Column.Component", "Component");
            }
            
            public override int getKeyCount() {
                if ((this._listLicences == null)) {
                    return 0;
                }
                return this._listLicences.Length;
            }
            
            /// <summary>
            /// Keys are the product names themselves, so the cell text is just the key.
            /// </summary>
            public override System.String getCell(System.String iKey, int iCol) {
                return iKey;
            }
            
            /// <summary>
            /// Keeps the session handed in at start; stop releases nothing.
            /// </summary>
            public override void start(CATSession iSession) {
                this._Session = iSession;
            }
            
            public override void stop(CATSession iSession) {
            }
            
            public override int getType(System.String iKey, int iCol) {
                return 2;
            }
            
            public override bool getState(System.String iKey, int iCol) {
                return this.cATJadLicense._selection.Contains(iKey);
            }
            
            public override void getKeys(int iOffset, System.String[] iKeys) {
                if ((this._listLicences != null)) {
                    // Copies at most the remaining names. With 5 products, offset 3 and 10 slots,
                    // 2 names are copied and the other slots are left untouched; an offset past
                    // the end gives a negative length and copies nothing.
                    int length = Math.Min(iKeys.Length, (this._listLicences.Length - iOffset));
                    for (int i = 0; (i < length); i = (i + 1)) {
                        iKeys[i] = this._listLicences[(i + iOffset)];
                    }
                }
            }
        }
        
        // <summary> Menu Model </summary>
        // <remarks> No remarks </remarks>
        private class MenuModel : CATMenuModel {
            
            private CATJadLicense cATJadLicense;
            
            public virtual System.String getItemIcon(System.String iCommand, System.Object iContext) {
                return null;
            }
            
            public virtual System.String getItemLabel(System.String iCommand, System.Object iContext) {
                // The label key is "Menu.<command>.Title", e.g. "Menu.Reset.Title", falling back
                // to the command name itself.
                return this.cATJadLicense._Table.getNLS(new System.Text.StringBuilder().Append("Menu.").Append(iCommand).Append(
                                ".Title").ToString(), iCommand);
            }
            
            public virtual java.util.Enumeration getItems(System.String iCommand, System.Object iContext) {
                // A null command asks for the top-level items, which are just Reset; any other
                // command has no sub-items and yields null.
                if ((iCommand == null)) {
                    java.util.Vector v = new java.util.Vector();
                    v.addElement("Reset");
                    return v.elements();
                }
                return null;
            }
            
            public virtual bool isCheckBox(System.String iCommand, System.Object iContext) {
                return false;
            }
            
            public virtual bool isChecked(System.String iCommand, System.Object iContext) {
                return false;
            }
            
            public virtual bool isSubMenu(System.String iCommand, System.Object iContext) {
                return false;
            }
            
            public MenuModel(CATJadLicense container) {
                this.cATJadLicense = container;
            }
        }
    }
}
