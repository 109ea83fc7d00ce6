using System;
using java.io;
using java.util;
using com.quavanex.catjdialog;

namespace com.quavanex.catjsystem.catjsyadmin
{
	public partial class CATCreateRequestsODT
	{
		/// <summary>
		/// Next: on the Finish page, writes the ODT and starts recording; else moves to the next
		/// page shown and fills it.
		/// </summary>
		public virtual void onNext(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			if (_Wizard.getPosition() == "Finish")
			{
				finish();
				return;
			}
			_Wizard.moveNext();
			checkPageAvailability(true);
			if (_Wizard.getPosition() == "Framework")
				fillFrameworks();
			else if (_Wizard.getPosition() == "Environment")
				fillEnvironment();
			else if (_Wizard.getPosition() == "Database")
			{
				if (_FrameworkList.getSelection() != null)
					fillDBCombobox("");
			}
			else if (_Wizard.getPosition() == "PO")
				fillPOCombobox();
			else if (_Wizard.getPosition() == "Finish")
				fillFinish();
		}

		/// <summary>
		/// The frameworks of the workspace: its folders ending in ".tst" that hold an IdentityCard
		/// folder.
		/// </summary>
		private void fillFrameworks()
		{
			File workspace = new File(_Workspace.getText());
			String[] names = workspace.list();
			Vector frameworks = new Vector();
			for (int i = 0; names != null && i < names.Length; i++)
				if (names[i].EndsWith(".tst") && new File(new File(workspace, names[i]), "IdentityCard").isDirectory())
					frameworks.addElement(names[i]);
			_FrameworkList.setItems(frameworks.elements());
		}

		private void finish()
		{
			execute(_Workspace.getText(), _FrameworkList.getSelection(), _ODTName.getText(), _ComboBox2.getSelection(), _POComboBox.getSelection());
		}
	}
}
