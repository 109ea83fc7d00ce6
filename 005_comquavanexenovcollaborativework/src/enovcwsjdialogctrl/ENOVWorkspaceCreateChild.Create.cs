namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;

	public partial class ENOVWorkspaceCreateChild
	{
		static ENOVWorkspaceCreateChild()
		{
			_trace = CATTrace.getTrace("ENOVWorkspaceCreateChild");
			_updateWsNotification = new ENOVWorkspaceNotification();
		}

		/// <summary>
		/// The father is the workspace the dialog is opened with; the ACL offers read and write
		/// access.
		/// </summary>
		public override void onCreate(CATDialog iDialog, CATNotification iNotif, Object iData)
		{
			WID_FATHER = com.ms.vjsharp.lang.StringImpl.createString(CATUtilities.decodeBinary(CATDocumentManager.getDocument(iDialog)));
			if (_trace.isActivated())
				_trace.println("ENOVWorkspaceCreateChild WID_FATHER=" + WID_FATHER);
			_TextField1.setMaxLength(510);
			_ACLEditor.setTokens(new CATSecurityToken[] { _readAccess, _writeAccess });
		}
	}
}
