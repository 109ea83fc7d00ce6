/*
 * Builds a URL for the reporting servlet that queries the event log, from two tables the user
 * edits. Each static event column and each extension field of the current connection becomes one
 * FieldSelection in _fields. That list is read and written by row index both by the controller, as
 * the condition table model, and by the nested ReturnFieldsModel, as the output-column table
 * model. Clicking a row loads its field into the shared editor widgets through
 * FieldSelection.edit, and onSetSelect writes the edited value back. Every change hides the query
 * link, and onQuery rebuilds the URL and shows the link again. onCreate must run first, since it
 * fills _fields and creates _returnModel.
 */
namespace com.quavanex.catjsystem.catjsyadmin {
    using System;
    using System.Collections;
    using com.quavanex.catjsystem.catjsyeventlog;
    using com.quavanex.catjsystem.catjsypersistency;
    using com.quavanex.catjdialog;
    
    
    // <summary> Controller of the dialog which builds an event log query
// and the reporting link which returns the result. </summary>
    // <remarks> No remarks </remarks>
    public partial class CATEventLogQueryController : com.quavanex.catjdialog.CATKeyTableModel {
        
        /// <summary>
        /// Holds the name of the field being edited: edit writes it, and onSetSelect matches it
        /// against column names to find the FieldSelection to update.
        /// </summary>
        public com.quavanex.catjdialog.CATTextField _SelectField;
        
        /// <summary>
        /// Offers either the two equality comparators or all six; its item index is the same number
        /// stored in FieldSelection._comparator.
        /// </summary>
        public com.quavanex.catjdialog.CATComboBox _SelectComparator;
        
        /// <summary>
        /// Text editor for non-enum values; edit hides it for enum columns and shows _SelectEnum in
        /// its place.
        /// </summary>
        public com.quavanex.catjdialog.CATTextField _SelectValue;
        
        public com.quavanex.catjdialog.CATComboBox _SelectEnum;
        
        /// <summary>
        /// Condition table whose key model is this controller, one row per entry in _fields.
        /// </summary>
        public com.quavanex.catjdialog.CATTable _SelectTable;
        
        /// <summary>
        /// Output-column table backed by _returnModel, over the same _fields rows as _SelectTable.
        /// </summary>
        public com.quavanex.catjdialog.CATTable _ReturnTable;
        
        /// <summary>
        /// Shows the date pattern for date columns, where it is editable, or the display type name
        /// for other columns, where it is disabled.
        /// </summary>
        public com.quavanex.catjdialog.CATTextField _SelectFormat;
        
        /// <summary>
        /// Pattern text read back by onQuery to rebuild outDateFormat and sent as format.date;
        /// _OutTimeFormat does the same for format.time.
        /// </summary>
        public com.quavanex.catjdialog.CATTextField _OutDateFormat;
        
        public com.quavanex.catjdialog.CATTextField _OutTimeFormat;
        
        /// <summary>
        /// Link to the built query URL; made visible only at the end of onQuery and hidden by
        /// invalidateQuery on any change.
        /// </summary>
        public com.quavanex.catjdialog.CATWebLink _QueryLink;
        
        // <summary> API to invalidate the query link </summary>
        // <remarks> No remarks </remarks>
        private void invalidateQuery() {
            // Only hides the link; the URL it holds stays set until the next onQuery overwrites
            // it.
            this._QueryLink.setVisibility(false);
        }
        
        // <summary> API to create the dialog </summary>
        // <param name="iDialog"> The dialog object </param>
        // <param name="iNotification"> The notification object </param>
        // <param name="iData"> Optional data object </param>
        // <remarks> No remarks </remarks>
        public void onCreate(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            // Check wether EventLogService are active
            CATEventManagerImpl evtm = ((CATEventManagerImpl)(CATEventManager.getImpl(iDialog.getSession().getEnv())
                        ));
            // With no connection name the dialog is unstacked and a message box shown; returning
            // here leaves _fields and _returnModel unset.
            if ((evtm.getConnectionName() == null)) {
                // EventLog not inited
                CATDocumentManager dm = CATDocumentManager.getDocumentManager(iDialog);
                dm.unstack();
                dm.MessageBox("EventLog Services not initialized", "EventLog Services has no connection definition" +
                        ". Cannot perform query.", 1);
                return;
            }
            // add the columns description
            this._fields = new ArrayList();
            com.quavanex.catjsystem.catjsypersistency.CATColumn[] cols = com.quavanex.catjsystem.catjsyeventlog.CATEvent.getStaticTableDef().getColumns();
            // Starts at 1, so the first column of the static event table definition gets no row;
            // table row i therefore holds static column i + 1.
            for (int i = 1; (i < cols.Length); i = (i + 1)) {
                this._fields.Add(new FieldSelection(this, cols[i]));
            }
            // add the extended fields
            System.String[] xcols = CATEvent.getExtensionFields(evtm.getConnectionName());
            // Extension fields are appended after the static columns as string columns, so edit
            // offers them only the equality comparators.
            for (int i = 0; i < xcols.Length; i++) {
                CATColumnString col = new CATColumnString(xcols[i], 0);
                this._fields.Add(new FieldSelection(this, col));
            }
            // init the groups
            this._SelectComparator.setItems(EQUAL_CMP_ITEMS);
            this._SelectEnum.setVisibility(false);
            // by default, the comparison is not allowed since the first field is event name
            this._SelectField.setEnable(false);
            // set the default output formats
            this._OutDateFormat.setText(this.outDateFormat.toPattern());
            this._OutTimeFormat.setText(this.outTimeFormat.toPattern());
            // invalidate the query
            this.invalidateQuery();
            // init return format dialog
            this._returnModel = new ReturnFieldsModel(this);
            // init the list
            this._SelectTable.setKeyModel(this);
            this._SelectTable.setSelectionMode(0);
            this._ReturnTable.setKeyModel(this._returnModel);
            this._ReturnTable.setSelectionMode(0);
            // add the toolbar            
            CATSimpleMenuModel tbModel = new CATSimpleMenuModel(
                    this._ReturnTable,
                    new System.String[] {
                            "SelectAllMI",
                            "DeselectAllMI"});
            // The toolbar command names must match the strings tested in onToolbarCommand.
            this._ReturnTable.setToolbar(tbModel);
            // register notification for toolbar command
            this._ReturnTable.addCallback(this._ReturnTable.getToolbarNotification(), this, "onToolbarCommand", null);
        }
        
        // <summary> API to catch a command from toolbar
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public void onToolbarCommand(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            // Both commands set _returned on every field through setSelectionAll, which also
            // refreshes the return table; any other command is ignored.
            CATMenuNotification cmd = ((CATMenuNotification)(iNotification));
            if ((cmd.getCommand().Equals("SelectAllMI") == true)) {
                // set all value
                this._returnModel.setSelectionAll(true);
                this.invalidateQuery();
            }
            else {
                if ((cmd.getCommand().Equals("DeselectAllMI") == true)) {
                    // clear values
                    this._returnModel.setSelectionAll(false);
                    this.invalidateQuery();
                }
            }
        }
        
        // <summary> API to catch the set of select field </summary>
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public void onSetSelect(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            // invalidate the query
            this.invalidateQuery();
            // the field has been set
            for (int i = 0; (i < this._fields.Count); i = (i + 1)) {
                FieldSelection fld = ((FieldSelection)(this._fields[i]));
                // Matching is by exact name against the editor text and stops at the first match;
                // if the text names no field, nothing is updated, though the link is already
                // hidden.
                if (fld._column.getName().Equals(this._SelectField.getText())) {
                    // selected the value
                    try {
                        // A CATDialogError from update is reported in a message box built from the
                        // error's message class and details.
                        fld.update();
                    }
                    catch (CATDialogError err) {
                        CATDocumentManager dm = CATDocumentManager.getDocumentManager(iDialog);
                        dm.MessageBox(err.getMessageClass(), err.getMessageDetails(), 1);
                    }
                    break;
                }
            }
        }
        
        // <summary> API to select/unselect a value </summary>
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public void onCellAction(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            CATCellActionNotification n = ((CATCellActionNotification)(iNotification));
            int column = n.getSelection()._column;
            int row = n.getSelection()._row;
            // Only column 0 toggles selection: XOR with true inverts the current state, and
            // setState clears the value when unselecting. Example: a selected row clicked in
            // column 0 becomes unselected with _value null.
            if ((column == 0)) {
                System.String idx = row.ToString();
                this.setState(idx, column, (this.getState(idx, column) ^ true));
                // invalidate the query
                this.invalidateQuery();
            }
            // edit the field
            FieldSelection fld = ((FieldSelection)(this._fields[row]));
            fld.edit();
        }
        
        // <summary> API to select/unselect a value </summary>
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public void onReturnCell(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            CATCellActionNotification n = ((CATCellActionNotification)(iNotification));
            int column = n.getSelection()._column;
            int row = n.getSelection()._row;
            if ((column == 0)) {
                System.String idx = row.ToString();
                // Toggles _returned through the return model; unlike setSelectionAll, this path
                // does not call refreshContent.
                this._returnModel.setState(idx, column, (this._returnModel.getState(idx, column) ^ true));
                // invalidate the query
                this.invalidateQuery();
            }
        }
        
        // <summary> API to query the database </summary>
        // <param name="iDialog"> The dialog description </param>
        // <param name="iNotification"> The notification source from dialog </param>
        // <param name="iData"> The data associated to notification </param>
        public void onQuery(com.quavanex.catjdialog.CATDialog iDialog, 
                com.quavanex.catjdialog.CATNotification iNotification, System.Object iData) {
            System.Text.StringBuilder qry = new System.Text.StringBuilder();
            // The base URL is the session's reporting servlet path plus the processor class that
            // runs the query.
            qry.Append(CATServletManager.getURI(iDialog.getSession(), "reporting"));
            qry.Append("?processor=com.quavanex.catjsystem.catjsyadmin.CATEventLogQuery");
            // configure select format 
            this.outDateFormat = new java.text.SimpleDateFormat(this._OutDateFormat.getText());
            qry.Append(new System.Text.StringBuilder().Append("&format.date=").Append(this.outDateFormat.toPattern(
                    )).ToString());
            this.outTimeFormat = new java.text.SimpleDateFormat(this._OutTimeFormat.getText());
            qry.Append(new System.Text.StringBuilder().Append("&format.time=").Append(this.outTimeFormat.toPattern(
                    )).ToString());
            // Number of conditions
            int nconds = 0;
            // loop on fields
            int retfield = 0;
            System.Text.StringBuilder fields = new System.Text.StringBuilder();
            for (int i = 0; (i < this._fields.Count); i = (i + 1)) {
                FieldSelection fld = ((FieldSelection)(this._fields[i]));
                // append test
                if ((fld._selected == true)) {
                    // check select value as been initialized
                    if ((fld._value == null) 
                                || ((fld._value is System.String) 
                                && (((System.String)(fld._value)).Length == 0))) {
                        com.quavanex.catjdialog.CATDocumentManager dm = com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(iDialog);
                        dm.MessageBox("Select Value undefined", "Value for parameter [" 
                                        + (fld._column.getName() + "] is not defined."), 0);
                        // stop the query
                        return;
                    }
                    // Each condition is added as "&select.<name>.<comparator>=<value>", for
                    // example "&select.Severity.<token>=3", where the token comes from
                    // ALL_CMP_QUERY at index _comparator; the value is URL-encoded.
                    qry.Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(
                                    new System.Text.StringBuilder().Append("&select.").Append(fld._column.getName()).ToString()).Append(
                                    ".").ToString()).Append(ALL_CMP_QUERY[fld._comparator]).ToString()).Append(
                                    "=").Append(System.Uri.EscapeDataString(fld.serializeValue())).ToString());
                    nconds = (nconds + 1);
                }
                // append output field
                if ((fld._returned == true)) {
                    // A comma goes before every name but the first; returned fields A then B give
                    // "A,B".
                    if ((retfield > 0)) {
                        fields.Append(",");
                    }
                    fields.Append(fld._column.getName());
                    retfield = (retfield + 1);
                }
            }
            // check wether some returned values are present
            if ((retfield > 0)) {
                // add it
                qry.Append(new System.Text.StringBuilder().Append("&format.fields=").Append(fields.ToString()).ToString());
            }
            // The full URL, including every condition value, is written to standard output.
            System.Console.Out.WriteLine(new System.Text.StringBuilder().Append("URL: ").Append(qry.ToString()).ToString(
                    ));
            this._QueryLink.setURL(qry.ToString());
            this._QueryLink.setVisibility(true);
        }
        
        /// <summary>
        /// One key per FieldSelection; _fields exists only after onCreate has passed its connection
        /// check.
        /// </summary>
        public override int getKeyCount() {
            return this._fields.Count;
        }
        
        /// <summary>
        /// Four columns: name, type, comparator and value, matching getCell and getColumnTitle.
        /// </summary>
        public override int getColumnCount() {
            return 4;
        }
        
        public override void setEnable(System.String iKey, int iCol, bool iValue) {
        }
        
        public override bool getEnable(System.String iKey, int iCol) {
            return true;
        }
        
        public override System.String getCell(System.String iKey, int iCol) {
            // Keys are row indices as decimal strings, produced by getKeys and parsed back here to
            // index _fields.
            int idx = System.Int32.Parse(iKey);
            FieldSelection fld = ((FieldSelection)(this._fields[idx]));
            if ((iCol == 0)) {
                return fld._column.getName();
            }
            if ((iCol == 1)) {
                return fld.getDisplayType();
            }
            if ((iCol == 2)) {
                return fld.getComparatorString();
            }
            if ((iCol == 3)) {
                return fld.getDisplayValue();
            }
            return null;
        }
        
        /// <summary>
        /// Only column 0 has state. Deselecting drops the stored value, so a re-selected field
        /// needs a new value before onQuery accepts it.
        /// </summary>
        public override void setState(System.String iKey, int iCol, bool iVal) {
            if ((iCol == 0)) {
                int idx = System.Int32.Parse(iKey);
                FieldSelection fld = ((FieldSelection)(this._fields[idx]));
                fld._selected = iVal;
                if ((iVal == false)) {
                    fld._value = null;
                }
            }
        }
        
        public override System.String getImage(System.String iKey, int iColumn) {
            return "";
        }
        
        public override System.String getLink(System.String iKey, int iColumn) {
            return null;
        }
        
        public override bool getState(System.String iKey, int iCol) {
            if ((iCol == 0)) {
                int idx = System.Int32.Parse(iKey);
                FieldSelection fld = ((FieldSelection)(this._fields[idx]));
                return fld._selected;
            }
            return false;
        }
        
        /// <summary>
        /// Column 0, whose boolean state getState and setState keep, reports cell type 2; every
        /// other column reports 0.
        /// </summary>
        public override int getType(System.String iKey, int iCol) {
            if ((iCol == 0)) {
                return 2;
            }
            return 0;
        }
        
        /// <summary>
        /// Titles are looked up through the select table's NLS, with the key itself as fallback.
        /// </summary>
        public override System.String getColumnTitle(int iCol) {
            if ((iCol == 0)) {
                return this._SelectTable.getNLS("Field", "Field");
            }
            if ((iCol == 1)) {
                return this._SelectTable.getNLS("Type", "Type");
            }
            if ((iCol == 2)) {
                return this._SelectTable.getNLS("Comparator", "Comparator");
            }
            if ((iCol == 3)) {
                return this._SelectTable.getNLS("Value", "Value");
            }
            return "";
        }
        
        /// <summary>
        /// Keys come purely from position: offset 10 with three slots gives "10", "11" and "12".
        /// </summary>
        public override void getKeys(int iOffset, System.String[] oKeys) {
            for (int i = 0; (i < oKeys.Length); i = (i + 1)) {
                oKeys[i] = new System.Text.StringBuilder().Append((i + iOffset)).ToString();
            }
        }
        
        // <summary> Default constructor </summary>
        // <remarks> No remarks </remarks>
        public CATEventLogQueryController() : 
                base() {
            // Default output patterns: day/month/two-digit year and hour:minutes:seconds.
            this.outDateFormat = new java.text.SimpleDateFormat("d/M/yy");
            this.outTimeFormat = new java.text.SimpleDateFormat("H:mm:ss");
        }
        
        private java.text.SimpleDateFormat outDateFormat;
        
        private java.text.SimpleDateFormat outTimeFormat;
        
        /// <summary>
        /// These are the first two entries of ALL_CMP_ITEMS, so an index chosen from either list
        /// names the same operator.
        /// </summary>
        private static System.String[] EQUAL_CMP_ITEMS = new System.String[] { "=", "!=" };
        
        private static System.String[] ALL_CMP_ITEMS = new System.String[] { "=", "!=", "<", "<=", ">", ">=" };
        
        /// <summary>
        /// Parallel to ALL_CMP_ITEMS: index 3 is shown as "&lt;=" and sent in the URL as "le".
        /// </summary>
        private static System.String[] ALL_CMP_QUERY = new System.String[] { "eq", "ne", "lt", "le", "gt", "ge" };
        
        private ReturnFieldsModel _returnModel;
        
        /// <summary>
        /// Shared row list for both table models, in the order built by onCreate.
        /// </summary>
        private ArrayList _fields;
        
        /// <summary>
        /// Second table model over the same _fields list as the controller, exposing only the name
        /// column and the _returned flag; it holds no rows of its own, so its row count follows the
        /// condition table.
        /// </summary>
        public class ReturnFieldsModel : CATKeyTableModel {
            
            private CATEventLogQueryController cATEventLogQueryController;
            
            public ReturnFieldsModel(CATEventLogQueryController container) {
                this.cATEventLogQueryController = container;
            }
            
            /// <summary>
            /// Sets every field's _returned flag, then calls refreshContent so the return table
            /// redraws.
            /// </summary>
            public void setSelectionAll(bool iVal) {
                for (int i = 0; (i < this.cATEventLogQueryController._fields.Count); i = (i + 1)) {
                    CATEventLogQueryController.FieldSelection fld = ((CATEventLogQueryController.FieldSelection)(cATEventLogQueryController._fields[i]));
                    fld._returned = iVal;
                }
                this.refreshContent();
            }
            
            public override int getKeyCount() {
                return this.cATEventLogQueryController._fields.Count;
            }
            
            public override int getColumnCount() {
                return 1;
            }
            
            public override void setEnable(System.String iKey, int iCol, bool iValue) {
            }
            
            public override bool getEnable(System.String iKey, int iCol) {
                return true;
            }
            
            public override System.String getCell(System.String iKey, int iCol) {
                int idx = System.Int32.Parse(iKey);
                CATEventLogQueryController.FieldSelection fld = ((CATEventLogQueryController.FieldSelection)(cATEventLogQueryController._fields[idx]));
                if ((iCol == 0)) {
                    return fld._column.getName();
                }
                return null;
            }
            
            /// <summary>
            /// Only column 0 carries state, stored in the field's _returned flag.
            /// </summary>
            public override void setState(System.String iKey, int iCol, bool iVal) {
                if ((iCol == 0)) {
                    int idx = System.Int32.Parse(iKey);
                    CATEventLogQueryController.FieldSelection fld = ((CATEventLogQueryController.FieldSelection)(cATEventLogQueryController._fields[idx]));
                    fld._returned = iVal;
                }
            }
            
            public override System.String getImage(System.String iKey, int iColumn) {
                return "";
            }
            
            public override System.String getLink(System.String iKey, int iColumn) {
                return null;
            }
            
            public override bool getState(System.String iKey, int iCol) {
                if ((iCol == 0)) {
                    int idx = System.Int32.Parse(iKey);
                    CATEventLogQueryController.FieldSelection fld = ((CATEventLogQueryController.FieldSelection)(cATEventLogQueryController._fields[idx]));
                    return fld._returned;
                }
                return false;
            }
            
            public override int getType(System.String iKey, int iCol) {
                if ((iCol == 0)) {
                    return 2;
                }
                return 0;
            }
            
            /// <summary>
            /// Takes its title from the select table's NLS, not from its own table.
            /// </summary>
            public override System.String getColumnTitle(int iCol) {
                if ((iCol == 0)) {
                    return this.cATEventLogQueryController._SelectTable.getNLS("Field", "Field");
                }
                return "";
            }
            
            /// <summary>
            /// Uses the same index-string key scheme as the outer controller.
            /// </summary>
            public override void getKeys(int iOffset, System.String[] oKeys) {
                for (int i = 0; (i < oKeys.Length); i = (i + 1)) {
                    oKeys[i] = new System.Text.StringBuilder().Append((i + iOffset)).ToString();
                }
            }
        }
        
        // <summary> Class which describes a field selection </summary>
        // <remarks> No remarks </remarks>
        public partial class FieldSelection {
            
            /// <summary>
            /// Per-row state: column definition, condition flag (_selected), output flag
            /// (_returned), comparator index into ALL_CMP_ITEMS and ALL_CMP_QUERY, and the value,
            /// which may be a string, a date or another object.
            /// </summary>
            public CATColumn _column;
            
            public bool _selected;
            
            public bool _returned;
            
            /// <summary>
            /// Index 0 to 5 into the comparator tables; indices 0 and 1 are the only ones the
            /// equality list offers.
            /// </summary>
            public int _comparator;
            
            public object _value;
            
            private CATEventLogQueryController cATEventLogQueryController;
            
            // <summary> Default constructor </summary>
            // <remarks> No remarks </remarks>
            public FieldSelection(CATEventLogQueryController container, CATColumn iColumn) {
                // New rows start unselected, not returned, with comparator 0 ("=") and no value.
                this.cATEventLogQueryController = container;
                this._selected = false;
                this._returned = false;
                this._comparator = 0;
                this._column = iColumn;
            }
            
            public virtual System.String getComparatorString() {
                return ALL_CMP_ITEMS[this._comparator];
            }
            
            public virtual System.String getDisplayValue() {
                if ((_value == null)) {
                    return "";
                }
                return _value.ToString();
            }
            
            /// <summary>
            /// Dates are formatted with DateFormat's default date-time instance and other values
            /// with ToString; onQuery URL-escapes the result.
            /// </summary>
            public virtual System.String serializeValue() {
                if ((_value == null)) {
                    return null;
                }
                if ((this._value is java.util.Date)) {
                    return java.text.DateFormat.getDateTimeInstance().format(((java.util.Date)(this._value)));
                }
                return this._value.ToString();
            }
            
            public virtual System.String getDisplayType() {
                // Strips everything up to and including "CATColumn" (9 characters) from the
                // runtime type name: a name ending in CATColumnInteger gives "Integer". Names
                // without it are returned whole.
                System.String qtype = this._column.GetType().FullName;
                int idx = qtype.IndexOf("CATColumn");
                if ((idx >= 0)) {
                    qtype = qtype.Substring((idx + 9));
                }
                return qtype;
            }
            
            public virtual void edit() {
                cATEventLogQueryController._SelectField.setText(this._column.getName());
                System.String valueStr = this.getDisplayValue();
                // Enum columns use the combo box, filled with the column's items and preselecting
                // the current display value; other columns use the text editor.
                if ((this._column is CATEvent.CATColumnEnum)) {
                    cATEventLogQueryController._SelectValue.setVisibility(false);
                    cATEventLogQueryController._SelectEnum.setVisibility(true);
                    cATEventLogQueryController._SelectEnum.setItems(((CATEvent.CATColumnEnum)(this._column)).getItems());
                    cATEventLogQueryController._SelectEnum.setSelection(valueStr);
                }
                else {
                    cATEventLogQueryController._SelectValue.setVisibility(true);
                    cATEventLogQueryController._SelectEnum.setVisibility(false);
                    cATEventLogQueryController._SelectValue.setText(valueStr);
                }
                // Only integer and date columns get the ordering comparators; in either case the
                // stored index is reselected.
                if (((this._column is CATColumnInteger) 
                            || (this._column is CATColumnDate))) {
                    cATEventLogQueryController._SelectComparator.setItems(ALL_CMP_ITEMS);
                    cATEventLogQueryController._SelectComparator.setSelection(this._comparator);
                }
                else {
                    cATEventLogQueryController._SelectComparator.setItems(EQUAL_CMP_ITEMS);
                    cATEventLogQueryController._SelectComparator.setSelection(this._comparator);
                }
                // Date columns show a fixed d/M/yy pattern as editable; other columns show their
                // type name as read-only.
                if ((this._column is CATColumnDate)) {
                    java.text.SimpleDateFormat fmt = new java.text.SimpleDateFormat("d/M/yy");
                    cATEventLogQueryController._SelectFormat.setText(fmt.toPattern());
                    cATEventLogQueryController._SelectFormat.setEnable(true);
                }
                else {
                    cATEventLogQueryController._SelectFormat.setText(this.getDisplayType());
                    cATEventLogQueryController._SelectFormat.setEnable(false);
                }
            }
        }
    }
}
