/*
 * Fills an option panel's two combo boxes from the table preferences and writes each change
 * straight back into the panel's setting.
 */
namespace com.quavanex.catjsystem.catjsyadmin {
  using com.quavanex.catjdialog;

  public class CATJadTablePrefs
  {
    public CATComboBox _TruncateCB;
    public CATComboBox _ToolbarPolicyCB;
    public CATOptionPanel _Option;

    public virtual void onInit(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      // Items are added in policy order, so a combo index equals a policy value: three truncate
      // policies and four toolbar policies.
      for (int index = 0; index < 3; ++index)
        this._TruncateCB.addItem(CATJDialogPrefs.getCellTruncatePolicyNls(index, iDialog.getSession()));
      this._TruncateCB.setSelection(CATJDialogPrefs.getCellTruncatePolicy(this._Option.getSetting()));
      for (int index = 0; index < 4; ++index)
        this._ToolbarPolicyCB.addItem(CATJDialogPrefs.getToolbarPolicyNls(index, iDialog.getSession()));
      this._ToolbarPolicyCB.setSelection(CATJDialogPrefs.getTableToolbarDisplayPolicy(this._Option.getSetting()));
    }

    public virtual void onTruncatePolicyChanged(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      // The selection index is stored as the policy value, which depends on the item order set up
      // in onInit.
      CATJDialogPrefs.setCellTruncatePolicy(this._Option.getSetting(), this._TruncateCB.getSelectionIndex());
    }

    public virtual void onToolbarPolicyChanged(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      CATJDialogPrefs.setTableToolbarDisplayPolicy(this._Option.getSetting(), this._ToolbarPolicyCB.getSelectionIndex());
    }

    public CATJadTablePrefs() : base()
    {
    }
  }
}
