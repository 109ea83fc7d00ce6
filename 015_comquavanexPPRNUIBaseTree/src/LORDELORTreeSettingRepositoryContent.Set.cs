using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysetting;

namespace com.quavanex.PPRNUIBaseTree
{
	public partial class LORDELORTreeSettingRepositoryContent
	{
		/// <summary>
		/// Sets the attribute named in the name field to the value field, locked when the lock
		/// chosen is "true", then shows the repository again.
		/// </summary>
		public virtual void onSet(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			if (_manager == null || _Name.getText().Length == 0)
				return;
			try
			{
				_manager.setAttribute(_repositoryName, _Name.getText(), _Value.getText(), "true".Equals(_ComboLock.getSelection()) ? 1 : 0);
			}
			catch (CATSettingException e)
			{
				new CATMessageBox(_Frame, "Set Failed");
			}
			update();
		}
	}
}
