/*
 * Fills the properties dialog when it is created. The workspace id is decoded from the dialog's
 * document, and the workspace record is fetched through the LORDELOR access. The record's name
 * goes to the text field and the title, and its decoded ACL goes to the ACL editor. Each ACL
 * entry's user is also recorded in list_user_old.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;

	public partial class ENOVWorkspaceProperties
	{
		static ENOVWorkspaceProperties()
		{
			_trace = CATTrace.getTrace("ENOVWorkspaceProperties");
			_updateWsNotification = new ENOVWorkspaceNotification();
		}

		/// <summary>
		/// Shows the workspace the dialog is opened with: its name and its ACL (read and write
		/// access offered), whose users are those already told (list_user_old).
		/// </summary>
		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			Dialog = iDialog;
			// debug follows the trace and is handed to ENOVBLOBUtil when the ACL is decoded below.
			if (_trace.isActivated()) debug = true;
			// Without a CallingPage session property, _CallingPage keeps whatever value it already
			// had.
			if (_Frame.getSession().getProperty("CallingPage") != null)
				_CallingPage = (String) _Frame.getSession().getProperty("CallingPage");
			WSID = com.ms.vjsharp.lang.StringImpl.createString(CATUtilities.decodeBinary(CATDocumentManager.getDocument(iDialog)));
			LORDELORAccess access = LORDELORAccessFactory.getAccess(iDialog.getSession());
			WSProperties = access.getAllFromWorkspace(WSID);
			Workspace_Name = access.getArgs(WSProperties, "Workspace_Name");
			_WSNameTextField.setMaxLength(510);
			_WSNameTextField.setText(Workspace_Name);
			// The NLS text of key Title is followed directly by the name, with no separator.
			_DialogFrame.setTitle(_DialogFrame.getNLS("Title", "") + Workspace_Name);
			_acl = new CATACL();
			try
			{
				_acl.unstream(new ENOVBLOBUtil(debug).Decode_in_FileInputStream1Time(access.getArgs(WSProperties, "Workspace_ACL")));
			}
			catch (java.io.IOException e)
			{
				// An IOException is only traced, and the dialog goes on with _acl as it stands.
				_trace.printStackTrace(e);
			}
			for (java.util.Enumeration entries = _acl.getEntries(); entries.hasMoreElements(); )
			{
				CATACL.Entry entry = (CATACL.Entry) entries.nextElement();
				com.quavanex.catjsystem.catjsypo.CATIUser user = iDialog.getSession().getPO().getUserFromID(entry._sid);
				// Holds the login when the sid resolves to a user, else the sid itself, so one
				// element is appended per ACL entry, in entry order.
				list_user_old.addElement((user != null) ? user.getLogin() : entry._sid);
			}
			_ACLEditor.setTokens(new CATSecurityToken[] { _readAccess, _writeAccess });
			_ACLEditor.setACL(_acl);
		}
	}
}
