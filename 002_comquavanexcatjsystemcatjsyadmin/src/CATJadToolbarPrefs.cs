/*
 * Lets an option panel choose the general toolbar display policy from a four-item combo box. It
 * reads the current value on init and stores the selected index back into the panel's setting
 * whenever the selection changes.
 */
namespace com.quavanex.catjsystem.catjsyadmin {
  using com.quavanex.catjdialog;

  public class CATJadToolbarPrefs
  {
    public CATComboBox _PolicyCB;
    public CATOptionPanel _Option;

    public virtual void onInit(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      for (int index = 0; index < 4; ++index)
        this._PolicyCB.addItem(CATJDialogPrefs.getToolbarPolicyNls(index, iDialog.getSession()));
      this._PolicyCB.setSelection(CATJDialogPrefs.getToolbarDisplayPolicy(this._Option.getSetting()));
    }

    public virtual void onPolicyChanged(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      CATJDialogPrefs.setToolbarDisplayPolicy(this._Option.getSetting(), this._PolicyCB.getSelectionIndex());
    }

    public CATJadToolbarPrefs() : base()
    {
    }
  }
}
