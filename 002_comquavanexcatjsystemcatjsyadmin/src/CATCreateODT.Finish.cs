namespace com.quavanex.catjsystem.catjsyadmin
{
	public partial class CATCreateODT
	{
		/// <summary>
		/// Next on the Finish page: writes the ODT of the choices made (its mode, workspace,
		/// framework, module, package, name, database and PO) and starts recording.
		/// </summary>
		private void finish()
		{
			execute(_Modes.getSelectionIndex(), _Workspace.getText(), _FrameworkList.getSelection(), _ModuleList.getSelection(), _PackageList.getSelection(), _ODTName.getText(), _DatabaseDriver.getSelection(), _POComboBox.getSelection());
		}
	}
}
