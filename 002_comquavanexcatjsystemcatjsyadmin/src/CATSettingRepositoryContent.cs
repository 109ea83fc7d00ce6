/*
 * Shows one settings repository as a four-column table (name, type, lock, value) and lets the user
 * inspect, lock, save, reset and delete its attributes. onDocumentChanged parses the document
 * path, creates the CATSetting manager when needed and calls update. update fills parallel arrays
 * indexed by row number. The table asks for row keys through getKeys and then reads cells through
 * getCell, getState and getType, all of which parse those keys back into array indexes. The button
 * handlers act on the current repository through the manager and then call update, so the table
 * always shows the state after the operation.
 */
namespace com.quavanex.catjsystem.catjsyadmin {

  public partial class CATSettingRepositoryContent : com.quavanex.catjdialog.CATKeyTableModel {
    private CATSetting _manager;
    private string _envName;
    private string _userName;
    private string _repositoryName;
    private string[] _names;
    private string[] _values;
    private int[] _types;
    private int[] _locks;
    /// <summary>
    /// Indexed by attribute type code, so getCell needs every code in _types to fall between 0 and
    /// 8.
    /// </summary>
    private static string [] _attributeNames = new string[] { "unknown type", "string", "integer", "float", "double", "short", "boolean", "long", "xml" };

    public com.quavanex.catjdialog.CATTable _Content;
    public com.quavanex.catjdialog.CATFrame _Frame;
    public com.quavanex.catjdialog.CATTextField _Name;
    public com.quavanex.catjdialog.CATLabel _Title;
    public com.quavanex.catjdialog.CATTextField _Value;
    public com.quavanex.catjdialog.CATTextField _Type;
    public com.quavanex.catjdialog.CATComboBox _ComboType;
    public com.quavanex.catjdialog.CATComboBox _ComboLock;

    public CATSettingRepositoryContent() {
      _manager = null;
    }

    public void onDocumentChanged(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      string document;
      string oldEnvName = _envName;
      string oldUserName = _userName;
      document = com.quavanex.catjdialog.CATDocumentManager.getDocument(_Frame);
      // The document is read as "env/user/repository", e.g. "prod/joe/Web" gives env "prod", user
      // "joe", repository "Web". With fewer than two slashes the defaults below are used.
      if (null == document || document.IndexOf('/') < 0 || document.IndexOf('/') == document.LastIndexOf('/')) {
        _envName = "default";
        _userName = "Administrator";
        _repositoryName = "Test";
      }
      else {
        // Only the first two slashes split the path. "a/b/c/d" gives env "a", user "b" and
        // repository "c/d".
        _envName = document.Substring(0, document.IndexOf('/'));
        document = document.Substring(document.IndexOf('/') + 1);
        _userName = document.Substring(0, document.IndexOf('/'));
        _repositoryName = document.Substring(document.IndexOf('/') + 1);
      }
      // The manager is created again whenever the env or user differs from the previous document.
      if (null == _manager || !_envName.Equals(oldEnvName) || !_userName.Equals(oldUserName)) {
        _manager = null;
        try {
          com.quavanex.catjsystem.catjsyenv.CATEnvironment environment;
          environment = new com.quavanex.catjsystem.catjsyenv.CATEnvironment(_envName);
          // The user is substituted into the environment before CATSetting is built from it.
          environment.substitute("%USER%", _userName);
          _manager = new CATSetting(environment, false);
        }
        catch (com.quavanex.catjsystem.CATSystemException) {
          new com.quavanex.catjdialog.CATMessageBox(_Frame, "Init failed");
        }
      }
      update();
      _Title.setTitle(_envName + " / " + _userName + " / " + _repositoryName);
      _Content.setKeyModel(this);
    }

    /// <summary>
    /// The key is the decimal row number produced by getKeys. Until update has loaded data, every
    /// cell is empty. Column 2 holds the lock; its text is empty, and its value comes from
    /// getState.
    /// </summary>
    public override string getCell(string iKey, int iColumn) {
      int row;
      row = java.lang.Integer.parseInt(iKey);
      // _values is not checked here because update always assigns it together with _names.
      if (null == _names || null == _types || null == _locks) {
        return "";
      }
      if (iColumn >= getColumnCount()) {
        return "invalid column: " + iColumn;
      }
      if (row >= _names.Length) {
        return "invalid row: " + row;
      }
      if (iColumn == 2) {
        return "";
      }
      if (iColumn == 1) {
        return CATSettingRepositoryContent._attributeNames[_types[row]];
      }
      if (iColumn == 3) {
        return _values[row];
      }
      if (iColumn == 0) {
        return _names[row];
      }
      return "invalid";
    }

    public override bool getState(string iKey, int iColumn) {
      // The lock is stored as 0 or 1. Any non-zero value counts as locked, and the column argument
      // is ignored.
      return (0 != _locks[java.lang.Integer.parseInt(iKey)]);
    }

    public override void setState(string iKey, int iColumn, bool iVal) {
      _locks[java.lang.Integer.parseInt(iKey)] = (iVal) ? 1 : 0;
    }

    public override string getLink(int iRow, int iColumn) {
      return null;
    }

    public override int getColumnCount() {
      // Columns are 0 name, 1 type, 2 lock and 3 value. getCell, getColumnTitle, getType and
      // onCellSelect all rely on this order.
      return 4;
    }

    public override string getColumnTitle(int iColumn) {
      if (0 == iColumn) {
        // Each title is looked up in the frame's message catalog, with the English text as the
        // default.
        return this._Frame.getNLS("Column.Name", "Name");
      }
      if (3 == iColumn) {
        return this._Frame.getNLS("Column.Value", "Value");
      }
      if (2 == iColumn) {
        return this._Frame.getNLS("Column.Lock", "Lock");
      }
      if (1 == iColumn) {
        return this._Frame.getNLS("Column.Type", "Type");
      }
      return "unknown";
    }

    public override string getImage(int iRow, int Column) {
      return "Folder.gif";
    }

    public override int getKeyCount() {
      // Zero rows while no repository has loaded, or after the manager returned no attributes.
      if (null == _names) {
        return 0;
      }
      return _names.Length;
    }

    public override int getType(string iKey, int iColumn) {
      // Type 2 is reported only for the lock column, and 0 for every other column.
      if (2 == iColumn) {
        return 2;
      }
      return 0;
    }

    public void onCellSelect(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      com.quavanex.catjdialog.CATTable table;
      com.quavanex.catjdialog.CATCellSelection selection;
      string typeName;
      table = (com.quavanex.catjdialog.CATTable) iDialog;
      selection = table.getSelection();
      // This guard also returns when the selection is past the last row.
      if (selection._row >= _names.Length) {
        return;
      }
      if (selection._column == 2) {
        // Clicking the lock column flips the row between 0 and 1 before the editor fields are
        // filled.
        _locks[selection._row] = 1 - _locks[selection._row];
      }
      _Name.setText(_names[selection._row]);
      _Value.setText(_values[selection._row]);
      typeName = null;
      // Maps the type code to the same names as _attributeNames for codes 1 to 8. Code 0 and any
      // other value become "unknown type".
      if (_types[selection._row] == 1) {
        typeName = "string";
      }
      else if (_types[selection._row] == 2) {
        typeName = "integer";
      }
      else if (_types[selection._row] == 3) {
        typeName = "float";
      }
      else if (_types[selection._row] == 4) {
        typeName = "double";
      }
      else if (_types[selection._row] == 5) {
        typeName = "short";
      }
      else if (_types[selection._row] == 6) {
        typeName = "boolean";
      }
      else if (_types[selection._row] == 7) {
        typeName = "long";
      }
      else if (_types[selection._row] == 8) {
        typeName = "xml";
      }
      else {
        typeName = "unknown type";
      }
      _ComboType.setSelection(typeName);
      if (_locks[selection._row] != 0) {
        _ComboLock.setSelection("true");
      }
      else {
        _ComboLock.setSelection("false");
      }
      // onSet runs only after the name, value, type and lock controls show the selected row.
      if (selection._column == 2) {
        onSet(null, null, null);
      }
      _Content.getKeyModel().refreshContent();
    }

    public void onClose(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      // Removes the current document from the document manager's stack.
      com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(_Frame).unstack();
    }

    public void onRefresh(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      update();
    }

    public void onSave(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      try {
        // update runs whether the save succeeds or fails, so the table reflects what the manager
        // now holds.
        _manager.saveRepo(_repositoryName);
      }
      catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
        new com.quavanex.catjdialog.CATMessageBox(_Frame, "Save Failed");
      }
      update();
    }

    public void onReset(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      try {
        _manager.resetRepo(_repositoryName);
      }
      catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
        new com.quavanex.catjdialog.CATMessageBox(_Frame, "Reset Failed");
      }
      update();
    }

    public void onDelete(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      try {
        // The attribute to delete is taken from the Name field, not from the table selection. The
        // field is cleared afterwards whether the delete succeeded or not.
        _manager.delete(_repositoryName, _Name.getText(), 1);
      }
      catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
        new com.quavanex.catjdialog.CATMessageBox(_Frame, "Delete Failed");
      }
      _Name.setText("");
      _Value.setText("");
      update();
    }

    private void update() {
      int count;
      CATSetting.CATAttribute[] attributes;
      attributes = null;
      try {
        // Without a manager the arrays are left as they were and the table is not refreshed.
        if (null == _manager) {
          return;
        }
        attributes = _manager.getAttributes(_repositoryName);
        // No attributes clears _names and _values, so getKeyCount reports 0 and every cell is
        // empty. _types and _locks keep their old contents.
        if (null == attributes) {
          _values = null;
          _names = null;
          refreshContent();
          return;
        }
        count = attributes.Length;
        short defaultShort;
        System.SByte[] defaultXml;
        System.SByte[] xml;
        // Four new arrays of the same length replace the old ones, and row i in each describes the
        // same attribute.
        _values = new string[count];
        _names = new string[count];
        _types = new int[count];
        _locks = new int[count];
        for (int i = 0; i < count; i++) {
          _names[i] = attributes[i]._name;
          _types[i] = attributes[i]._type;
          _locks[i] = attributes[i]._lock;
          if (_types[i] == 1) {
            // The default values used when nothing is stored are "unknown" for strings, 0 for the
            // numeric types, 1 for short, true for boolean and an empty byte array for xml.
            _values[i] = _manager.getString(_repositoryName, attributes[i]._name, "unknown");
          }
          else if (_types[i] == 2) {
            _values[i] = new java.lang.Integer(_manager.getInt(_repositoryName, attributes[i]._name, 0)).ToString();
          }
          else if (_types[i] == 3) {
            _values[i] = new java.lang.Float(_manager.getFloat(_repositoryName, attributes[i]._name, 0.0f)).ToString();
          }
          else if (_types[i] == 4) {
            _values[i] = new java.lang.Double(_manager.getDouble(_repositoryName, attributes[i]._name, 0.0)).ToString();
          }
          else if (_types[i] == 5) {
            defaultShort = 1;
            _values[i] = new java.lang.Short(_manager.getShort(_repositoryName, attributes[i]._name, defaultShort)).ToString();
          }
          else if (_types[i] == 6) {
            _values[i] = new java.lang.Boolean(_manager.getBoolean(_repositoryName, attributes[i]._name, true)).ToString();
          }
          else if (_types[i] == 7) {
            _values[i] = new java.lang.Long(_manager.getLong(_repositoryName, attributes[i]._name, 0L)).ToString();
          }
          else if (_types[i] == 8) {
            defaultXml = new System.SByte[0];
            xml = _manager.getXML(_repositoryName, attributes[i]._name, defaultXml);
            // The stored XML bytes are turned into a string for display in the value column.
            _values[i] = com.ms.vjsharp.lang.StringImpl.createString(xml);
          }
          else {
            _values[i] = " unknown value";
          }
        }
      }
      catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
        // On failure the new arrays are already in place, the rows that were not reached keep null
        // values, and the table is not refreshed.
        new com.quavanex.catjdialog.CATMessageBox(_Frame, "Init failed");
        return;
      }
      refreshContent();
      return;
    }

    public override void getKeys(int iOffset, string[] oKeys) {
      // Fills each slot with its row number as text. With offset 10 and three slots, the keys are
      // "10", "11" and "12", which getCell and getState parse back into indexes.
      for (int i = 0; i < oKeys.Length; i++) {
        oKeys[i] = i + iOffset + "";
      }
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public override object MemberwiseClone() {
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() {
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
  }
}
