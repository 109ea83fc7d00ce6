namespace com.quavanex.catjsystem.catjsyadmin {

  public partial class CATSettingRepositoryContent {
    /// <summary>
    /// Sets the value named in the Name field to the Value field's text, of the type and lock the
    /// combos show; a text that is not of that type is not set. The table then shows the
    /// repository again.
    /// </summary>
    public virtual void onSet(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, object iData) {
      if (null == _manager || _Name.getText().Length == 0) {
        return;
      }
      int type = System.Array.IndexOf(CATSettingRepositoryContent._attributeNames, _ComboType.getSelection());
      string text = _Value.getText();
      object value;
      try {
        switch (type) {
          case 2: value = new java.lang.Integer(java.lang.Integer.parseInt(text.Trim())); break;
          case 3: value = new java.lang.Float(java.lang.Float.parseFloat(text.Trim())); break;
          case 4: value = new java.lang.Double(java.lang.Double.parseDouble(text.Trim())); break;
          case 5: value = new java.lang.Short(java.lang.Short.parseShort(text.Trim())); break;
          case 6: value = text.Trim().Equals("true", System.StringComparison.OrdinalIgnoreCase); break;
          case 7: value = new java.lang.Long(java.lang.Long.parseLong(text.Trim())); break;
          case 8: value = (System.SByte[]) (System.Array) System.Text.Encoding.UTF8.GetBytes(text); break;
          default: value = text; break;
        }
        _manager.setAttribute(_repositoryName, _Name.getText(), value, "true".Equals(_ComboLock.getSelection()) ? 1 : 0);
      }
      catch (java.lang.NumberFormatException) {
        new com.quavanex.catjdialog.CATMessageBox(_Frame, "Not a " + _ComboType.getSelection() + ": " + text);
        return;
      }
      catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
        new com.quavanex.catjdialog.CATMessageBox(_Frame, "Set Failed");
        return;
      }
      update();
    }
  }
}
