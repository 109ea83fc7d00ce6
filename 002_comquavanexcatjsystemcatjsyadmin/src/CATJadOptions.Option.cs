namespace com.quavanex.catjsystem.catjsyadmin {
  using System;
  using com.quavanex.catjdialog;

  public partial class CATJadOptions
  {
    /// <summary>
    /// Shows the option of that command in the options frame: its definition is built there,
    /// and its option panel writes to this dialog's setting and repositories.
    /// </summary>
    private void activateOption(string iCommandName)
    {
      for (java.util.Enumeration e = this._optionsFrame.getChildren(); e.hasMoreElements(); )
        ((CATDialog) e.nextElement()).requestDestruction();
      CATDialog option = this._optionsFrame.instanciate(iCommandName, iCommandName);
      this._curOption = findOptionPanel(option);
      if (this._curOption != null)
      {
        this._curOption.setSetting(this._optionsSetting);
        this._curOption.setOptionRepositories(this._catOptionHash);
      }
      this._optionsFrame.setVisibility(true);
    }

    private static CATOptionPanel findOptionPanel(CATDialog iDialog)
    {
      if (iDialog is CATOptionPanel)
        return (CATOptionPanel) iDialog;
      for (java.util.Enumeration e = iDialog.getChildren(); e.hasMoreElements(); )
      {
        CATOptionPanel panel = findOptionPanel((CATDialog) e.nextElement());
        if (panel != null)
          return panel;
      }
      return null;
    }
  }
}
