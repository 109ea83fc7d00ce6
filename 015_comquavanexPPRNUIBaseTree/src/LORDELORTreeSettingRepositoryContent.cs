/*
 * Shows the attributes of one setting repository as a four-column table of name, type, lock and
 * value, and acts as the model of the table it fills. onCreate builds a CATSetting manager for a
 * fixed environment, then update() copies every attribute into four parallel arrays indexed by
 * row. getCell, getCheck and onCellSelect read from those arrays. The save, reset and delete
 * handlers act on the same repository and then call update() again so the arrays match the store.
 * Type codes 1 to 8 map to string, integer, float, double, short, boolean, long and xml in
 * getCell, onCellSelect and update.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;
using com.quavanex.catvbdialog;
using com.ms.vjsharp.cor;
using java.io;
using Integer = java.lang.Integer;
using Float = java.lang.Float;
using Double = java.lang.Double;
using Short = java.lang.Short;
using Boolean = java.lang.Boolean;
using Long = java.lang.Long;

namespace com.quavanex.PPRNUIBaseTree
{
    [JavaInterfaces("1;com/quavanex/catjdialog/CATTableModelTypeEx;")]
    public partial class LORDELORTreeSettingRepositoryContent : CATTableModel, CATTableModelTypeEx
    {

        private static CATTrace trace;

        /// <summary>
        /// Stays null until onCreate builds it, and stays null if that build throws; update()
        /// returns without touching the arrays while it is null.
        /// </summary>
        private CATSetting _manager;
        private String _envName;
        private String _userName;
        private String _repositoryName;
        /// <summary>
        /// _names, _values, _types and _locks are parallel arrays of one length, indexed by table
        /// row, and update() replaces all of them together; a null _names means zero rows.
        /// </summary>
        private String[] _names;
        private String[] _values;
        /// <summary>
        /// _types holds codes 1 to 8 (see getCell); _locks holds 0 for unlocked and any non-zero
        /// value for locked.
        /// </summary>
        private Integer[] _types;
        private Integer[] _locks;
        public CATTable _Content;
        public CATFrame _Frame;
        public CATTextField _Name;
        public CATLabel _Title;
        public CATTextField _Value;
        public CATTextField _Type;
        public CATComboBox _ComboType;
        public CATComboBox _ComboLock;

        public LORDELORTreeSettingRepositoryContent()
        {
            _manager = null;
        }

        public virtual void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
        }

        public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            String documentName = CATDocumentManager.getDocument(_Frame);
            // Values
            _envName = "TreeEnv";
            // _userName appears in the log line and the title here; it is not passed to the
            // manager in this method.
            _userName = "Administrator";
            _repositoryName = "RootInfo";
            // Don't re-create a manager if we already did
            if (_manager == null)
            {
                try
                {
                    CATEnvironment environment = new CATEnvironment(_envName);
                    _manager = new CATSetting(environment, false);
                }
                catch (CATSystemException e)
                {
                    new CATMessageBox(_Frame, "Init failed");
                }
            }
            java.lang.System.@out.println("_envName=" + _envName + " / _userName=" + _userName + " / _repositoryName=" + _repositoryName);
            // update() runs before setModel so the arrays are filled by the time the table first
            // asks for rows and cells.
            update();
            _Title.setTitle(_envName + " / " + _userName + " / " + _repositoryName);
            _Content.setModel(this);
        }

        public override String getCell(int iRow, int iColumn)
        {
            // Until update() has filled the arrays, every cell is empty text.
            if (_names == null || _types == null || _locks == null)
                return "";
            if (iColumn >= getColumnCount())
                return "invalid column: " + iColumn;
            if (iRow >= _names.Length)
                return "invalid row: " + iRow;
            if (_names == null)
                return "";
            // The lock column carries no text; its state is read through getCheck, matching
            // getType's code 2 for this column.
            if (iColumn == 2) // Locks
                return "";
            else if (iColumn == 1) // Types
            {
                // Type code to label, e.g. a row whose type is 3 shows "float", and a code such as
                // 9 falls through to "unknown type".
                if (_types[iRow].intValue() == 1)
                    return "string";
                else if (_types[iRow].intValue() == 2)
                    return "integer";
                else if (_types[iRow].intValue() == 3)
                    return "float";
                else if (_types[iRow].intValue() == 4)
                    return "double";
                else if (_types[iRow].intValue() == 5)
                    return "short";
                else if (_types[iRow].intValue() == 6)
                    return "boolean";
                else if (_types[iRow].intValue() == 7)
                    return "long";
                else if (_types[iRow].intValue() == 8)
                    return "xml";
                return "unknown type";
            }
            else if (iColumn == 3) // Values
                return _values[iRow];
            else if (iColumn == 0) // Names
                return _names[iRow];
            return "invalid";
        }

        public override bool getCheck(int iRow, int iColumn)
        {
            // Any non-zero lock counts as checked, e.g. a lock of 1 gives true and 0 gives false.
            return _locks[iRow].intValue() != 0;
        }

        public override void setCheck(int iRow, int iColumn, bool iVal)
        {
            // Stores 1 or 0 whatever the previous value was; this changes only the in-memory
            // array, not the repository.
            _locks[iRow] = iVal == false ? new Integer(0) : new Integer(1);
        }

        public override String getLink(int iRow, int iColumn)
        {
            return null;
        }

        public override int getColumnCount()
        {
            // Column order shared by getCell, getColumnTitle, getType and onCellSelect: 0 name, 1
            // type, 2 lock, 3 value.
            return 4;
        }

        public override String getColumnTitle(int iColumn)
        {
            // Each title is fetched from _Frame by a key such as Column.Name, passed together with
            // a default label.
            if (iColumn == 0)
                return _Frame.getNLS("Column.Name", "Name");
            else if (iColumn == 3)
                return _Frame.getNLS("Column.Value", "Value");
            else if (iColumn == 2)
                return _Frame.getNLS("Column.Lock", "Lock");
            else if (iColumn == 1)
                return _Frame.getNLS("Column.Type", "Type");
            else
                return "unknown";
        }

        public override String getImage(int iRow, int Column)
        {
            return "Folder.gif";
        }

        public override int getRowCount()
        {
            // Before the first successful update(), or when the repository returned no attribute
            // list, the table has no rows.
            if (_names == null)
                return 0;
            return _names.Length;
        }

        public override int getType(int iRow, int iColumn)
        {
            // Only the lock column reports type 2; every other column reports 0.
            if (iColumn == 2)
                return 2;
            else
                return 0;
        }

        public virtual void onCellSelect(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            CATTable table = (CATTable)iDialog;
            CATCellSelection cellSelection = table.getSelection();

            // A click in the lock column flips the in-memory lock: 0 becomes 1, and any non-zero
            // value, e.g. 5, becomes 0.
            if (cellSelection._column == 2)
            {
                if (_locks[cellSelection._row].intValue() == 0)
                    _locks[cellSelection._row] = new Integer(1);
                else
                    _locks[cellSelection._row] = new Integer(0);
            }
            // Copies the selected row into the edit fields, which onDelete later reads the
            // attribute name from.
            _Name.setText(_names[cellSelection._row]);
            _Value.setText(_values[cellSelection._row]);

            String selection = null;
            // Uses the same code-to-label mapping as getCell so the combo shows the label seen in
            // the table.
            if (_types[cellSelection._row].intValue() == 1)
                selection = "string";
            else if (_types[cellSelection._row].intValue() == 2)
                selection = "integer";
            else if (_types[cellSelection._row].intValue() == 3)
                selection = "float";
            else if (_types[cellSelection._row].intValue() == 4)
                selection = "double";
            else if (_types[cellSelection._row].intValue() == 5)
                selection = "short";
            else if (_types[cellSelection._row].intValue() == 6)
                selection = "boolean";
            else if (_types[cellSelection._row].intValue() == 7)
                selection = "long";
            else if (_types[cellSelection._row].intValue() == 8)
                selection = "xml";
            else
                selection = "unknown type";
            _ComboType.setSelection(selection);
            if (_locks[cellSelection._row].intValue() != 0)
                _ComboLock.setSelection("true");
            else
                _ComboLock.setSelection("false");

            // After a lock toggle, onSet is called with null arguments; _locks has already been
            // flipped before that call.
            if (cellSelection._column == 2)
                onSet(null, null, null);

            // Makes the table re-read its cells so a toggled check shows at once.
            _Content.getModel().refreshContent();
        }

        public virtual void onClose(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            // Removes this frame's document from the document manager's stack.
            CATDocumentManager.getDocumentManager(_Frame).unstack();
        }

        public virtual void onRefresh(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            update();
        }

        public virtual void onSave(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            try
            {
                // A failed save shows a message; update() below still runs, so the table reflects
                // whatever the store now holds.
                _manager.saveRepo(_repositoryName);
            }
            catch (CATSettingException e)
            {
                new CATMessageBox(_Frame, "Save Failed");
            }
            update();
        }

        public virtual void onReset(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            try
            {
                // A failed reset shows a message, and update() reloads in either case so the table
                // reflects the repository afterwards.
                _manager.resetRepo(_repositoryName);
            }
            catch (CATSettingException e)
            {
                new CATMessageBox(_Frame, "Reset Failed");
            }
            update();
        }

        public virtual void onDelete(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            try
            {
                // The attribute to delete is named by the _Name text field, normally filled by
                // onCellSelect; the edit fields are cleared afterwards even if the delete failed.
                _manager.delete(_repositoryName, _Name.getText(), 1);
            }
            catch (CATSettingException e)
            {
                new CATMessageBox(_Frame, "Delete Failed");
            }
            _Name.setText("");
            _Value.setText("");
            update();
        }

        private void update()
        {
            try
            {
                // Without a manager the old arrays stay as they were and no refresh is sent.
                if (_manager == null)
                    return;

                CATSetting.CATAttribute[] rep = _manager.getAttributes(_repositoryName);
                // A null attribute list empties the table; _types and _locks are kept, but getCell
                // and getRowCount check _names first.
                if (rep == null)
                {
                    _values = null;
                    _names = null;
                    refreshContent();
                    return;
                }
                int attributeCount = rep.Length;

                // Fresh arrays sized to the attribute count replace the old ones, so a shrinking
                // repository leaves no stale rows.
                _values = new String[attributeCount];
                _names = new String[attributeCount];
                _types = new Integer[attributeCount];
                _locks = new Integer[attributeCount];
                for (int i = 0; i < attributeCount; i++)
                {
                    _names[i] = rep[i]._name;
                    _types[i] = new Integer(rep[i]._type);
                    _locks[i] = new Integer(rep[i]._lock);

                    // Each getter receives a default value: "unknown" for strings, 0 for the
                    // numeric types, 1 for short, true for boolean and an empty buffer for XML.
                    if (_types[i].intValue() == 1) // String
                        _values[i] = _manager.getString(_repositoryName, rep[i]._name, "unknown");
                    else if (_types[i].intValue() == 2) // Integer
                    {
                        int val = _manager.getInt(_repositoryName, rep[i]._name, 0);
                        Integer integer = new Integer(val);
                        _values[i] = integer.ToString();
                    }
                    else if (_types[i].intValue() == 3) // Float
                    {
                        float val = _manager.getFloat(_repositoryName, rep[i]._name, 0);
                        Float flt = new Float(val);
                        _values[i] = flt.ToString();
                    }
                    else if (_types[i].intValue() == 4) // Double
                    {
                        double val = _manager.getDouble(_repositoryName, rep[i]._name, 0);
                        Double dbl = new Double(val);
                        _values[i] = dbl.ToString();
                    }
                    else if (_types[i].intValue() == 5) // Short
                    {
                        // Short uses 1 as its default, unlike the other numeric getters, which use
                        // 0.
                        short defaultValue = (short)1;
                        short val = _manager.getShort(_repositoryName, rep[i]._name, defaultValue);
                        Short shrt = new Short(val);
                        _values[i] = shrt.ToString();
                    }
                    else if (_types[i].intValue() == 6) // Boolean
                    {
                        bool val = _manager.getBoolean(_repositoryName, rep[i]._name, true);
                        Boolean ble = new Boolean(val);
                        _values[i] = ble.ToString();
                    }
                    else if (_types[i].intValue() == 7) // Long
                    {
                        long val = _manager.getLong(_repositoryName, rep[i]._name, 0);
                        Long lng = new Long(val);
                        _values[i] = lng.ToString();
                    }
                    else if (_types[i].intValue() == 8) // Xml
                    {
                        // The XML bytes returned by the manager are written into a byte stream
                        // with an initial capacity of 1024, then turned into the displayed text.
                        sbyte[] buffer = new sbyte[0];
                        sbyte[] retXML = _manager.getXML(_repositoryName, rep[i]._name, buffer);
                        ByteArrayOutputStream os = new ByteArrayOutputStream(1024);
                        os.write(retXML, 0, retXML.Length);
                        _values[i] = os.ToString();
                        os.close();
                    }
                    else
                        _values[i] = " unknown value";
                }
            }
            catch (CATSettingException e)
            {
                // Returns without refreshContent; the arrays from this pass stay in place, with
                // entries after the failing attribute left null.
                new CATMessageBox(_Frame, "Init failed");
                return;
            }
            catch (java.io.IOException e)
            {
                new CATMessageBox(_Frame, "IO exception");
                return;
            }

            // Notifies the table that the arrays changed so it re-reads row count and cells.
            refreshContent();
        }
    }
}
