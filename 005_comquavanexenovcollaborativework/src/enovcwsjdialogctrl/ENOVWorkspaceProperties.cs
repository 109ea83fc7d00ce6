/*
 * Edits a workspace's name and access list, then notifies users who were newly added. onSubmit
 * shows a message box for an empty name. Otherwise it renames the workspace if the name differs
 * from the stored Workspace_Name, streams and saves the ACL, and calls mailLaunch. mailLaunch
 * reloads _acl from the editor, keeps only users not found in list_user_old and mails each of them
 * a message built from localized fragments. Hookup notifications carrying the parent workspace id
 * then go out, and the page is unstacked. onCancel unstacks without saving.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjdialog;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovfederationaccess.enovfedeutils;
	using com.quavanex.catjsystem;
	using com.quavanex.PPRNBJdialog;
	/// <summary>
	/// This object is the main dialog agent. This Java(TM) class enables you to
	/// create a dialog agent. 
	/// <br>The implemented dialog agent class should inherit from
	/// <tt>CATUserDialog</tt> class.
	///<br>
	/// To run your application, choose <b>Execution > DialogStart</b> menu
	/// and enter the Current-Class-Name of your main object. After compiling
	/// you can run again this dialog agent choosing <b>Execution > Dialog</b>
	/// and opening the CATUserDialog.CATdlg file.
	/// You can also run your application by choosing <b>Execution > Run</b>
	/// and entering the Current-Documented-Object name: <tt>Program.ENOVWorkspaceProperties</tt>
	/// </p>
	/// </summary>
	public partial class ENOVWorkspaceProperties
	{
		private static ENOVWorkspaceNotification _updateWsNotification;
		private static CATTrace _trace = null;
		private bool debug;
		public com.quavanex.catjdialog.CATDialogFrame _DialogFrame;
		public com.quavanex.catjdialog.CATFrame _Frame;
		public com.quavanex.catjdialog.CATTextField _WSNameTextField;
		public com.quavanex.catjsystem.catjsyadmin.CATACLEditor _ACLEditor;
		public com.quavanex.catjdialog.CATDialog Dialog;
		public com.quavanex.catjdialog.CATButton _CancelBtn;
		public com.quavanex.catjdialog.CATButton _SubmitBtn;
		
		/// <summary>
		/// Logins of earlier members; mailLaunch treats any login found here as existing and sends
		/// it no mail.
		/// </summary>
		java.util.Vector list_user_old = new java.util.Vector();
		java.util.Vector list_mail_old = new java.util.Vector();
		java.util.Vector list_right_old = new java.util.Vector();
		
		/// <summary>
		/// Logins, addresses and rights of users new to the ACL, kept index-aligned and rebuilt on
		/// each mailLaunch call.
		/// </summary>
		java.util.Vector added_usr = new java.util.Vector();
		java.util.Vector added_mail = new java.util.Vector();
		java.util.Vector added_right = new java.util.Vector();
		
		java.util.Vector _list = new java.util.Vector();
		com.quavanex.catjsystem.CATACL _acl = null;
		java.util.Vector email = new java.util.Vector();
		java.io.OutputStream oStream = null;
		
		private String WSID;
		
		private com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap WSProperties = new com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap();
		
		private bool historyCheck = false;
		private java.util.Vector name = new java.util.Vector();
		private java.util.Vector newName = new java.util.Vector();
		private String Workspace_Name = "";
		
		
		private String WSNewName = "";
		private com.quavanex.catjsystem.CATSecurityToken _readAccess = com.quavanex.catjsystem.CATSecurityToken.@get("Read Access");
		private com.quavanex.catjsystem.CATSecurityToken _writeAccess = com.quavanex.catjsystem.CATSecurityToken.@get("Write Access");
		
		
		
		
		// onSubmit method
		//---------------- 
		private String _CallingPage;
		
		public virtual void  onSubmit(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			com.quavanex.catjdialog.CATDocumentManager docM = com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(iDialog);
			
			// Only an exactly empty string counts as missing, so a name made of spaces passes.
			WSNewName = _WSNameTextField.getText();
			if (!WSNewName.Equals(""))
			{
				if (_trace.isActivated()) _trace.println("WSNewName = " + WSNewName);
				if (_trace.isActivated()) _trace.println("_acl = " + _acl);
				// The rename call is made only when the text differs from the stored
				// Workspace_Name.
				if (!WSNewName.Equals(com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.LORDELORAccessFactory.getAccess().getArgs(WSProperties, "Workspace_Name")))
					LORDELORAccessFactory.getAccess().UpdateWSName(WSID, WSNewName);
				
				try
				{
					// The ACL is streamed into a buffer before it is saved. An IOException here
					// skips the ACL update and the mails, but the notifications and unstack below
					// still run.
					oStream = new java.io.ByteArrayOutputStream();
					_acl.stream(oStream);
					oStream.flush();
					oStream.close();
					// Saves the ACL held in _acl at this point; mailLaunch, called next, replaces
					// _acl with the editor's current ACL.
					LORDELORAccessFactory.getAccess().UpdateWSACL(WSID, _acl);
					if (_trace.isActivated()) _trace.println("Vector name=" + name);
					mailLaunch(iDialog);
				}
				catch(java.io.IOException IOe)
				{
					_trace.printStackTrace(IOe);
				}
				
				// The parent workspace is looked up for the current user, and both ids become
				// strings through concatenation with an empty string.
				String myUserId = "" + _Frame.getSession().getUserID();
				String fatherWSID = "" + LORDELORAccessFactory.getAccess().getWS_FatherFromWS_Child(WSID, myUserId);
				
				if (_trace.isActivated()) _trace.println("WSID : " + WSID);
				
				// Index 0 is read as the name and index 1 as the id; listeners that test for an
				// empty name, such as the onHookup handlers, fall back to their home title.
				java.util.Vector internalvect = new java.util.Vector();
				//	Pb interne: pour récupérer le WSName dans la branche Travail
				internalvect.addElement("");
				internalvect.addElement(fatherWSID);
				//
				CATHookup hookup = CATHookup.getHookup(iDialog.getSession());
				// The workspace notification goes out first, then a tree notification rooted at
				// the parent id converted to a portal UID, with argument 1.
				hookup.sendNotification(new ENOVWorkspaceNotification(internalvect));
				
				com.quavanex.PPRNBbase.uid.PortalUID rootUID = com.quavanex.PPRNBbase.uid.PortalUIDServices.convertToUID(fatherWSID);
				hookup.sendNotification(new com.quavanex.PPRNBJdialog.LORDELORTreeNotification(rootUID, 1));
				if (_trace.isActivated()) _trace.println("apres hookup");
				// Unstacking comes last, after the updates and both notifications have been
				// issued.
				docM.unstack();
			}
			else
			{
				// With an empty name nothing is saved or sent and the page stays open.
				docM.MessageBox(_Frame.getNLS("TitleMessageBox", ""), _Frame.getNLS("DetailMessageBox", ""), 1);
			}
			
		}
		
		
		public virtual void  mailLaunch(CATDialog iDialog)
		{
			// From here on _acl holds the editor's ACL, for this method and for later code in this
			// object.
			_acl = _ACLEditor.getACL();
			
			java.util.Enumeration entries = _acl.getEntries();
			java.util.Vector vect_user = new java.util.Vector();
			java.util.Vector vect_mail = new java.util.Vector();
			java.util.Vector vect_right = new java.util.Vector();
			
			while (entries.hasMoreElements())
			{
				// Each entry adds one element to each of the three vectors, so index i describes
				// the same user in all of them.
				com.quavanex.catjsystem.CATACL.Entry entry = (com.quavanex.catjsystem.CATACL.Entry) entries.nextElement();
				vect_right.addElement(entry._st.getName());
				vect_user.addElement(iDialog.getSession().getPO().getUserFromID(entry._sid).getLogin());
				vect_mail.addElement(iDialog.getSession().getPO().getUserFromID(entry._sid).getMail());
			}
			
			// The shallow copies start with every current member, and removing known users leaves
			// only additions; for example, users a, b and c with b in list_user_old leave a and c.
			added_usr = (java.util.Vector) vect_user.MemberwiseClone();
			added_mail = (java.util.Vector) vect_mail.MemberwiseClone();
			added_right = (java.util.Vector) vect_right.MemberwiseClone();
			
			//compare list_user_old with vect_user
			for (int i = vect_user.size() - 1; i >= 0; i--)
			{
				System.String _new = (System.String) vect_user.elementAt(i);
				for (int j = 0; j < list_user_old.size(); j++)
				{
					// The login comparison is exact and case-sensitive.
					if (_new.Equals(list_user_old.elementAt(j)))
					{
						// Removal is by index, walking from the end so lower indices stay valid,
						// which keeps the three added vectors in step.
						added_usr.removeElementAt(i);
						added_mail.removeElementAt(i);
						added_right.removeElementAt(i);
						break;
					}
				}
			}
			
			// Built in added_right order, so message i matches added_mail element i.
			java.util.Vector collectionOfMessages = new java.util.Vector();
			
			System.String msg1 = _Frame.getNLS("msg1", "");
			System.String msg3 = _Frame.getNLS("msg3", "");
			System.String msg4 = _Frame.getNLS("msg4", "");
			
			System.String msg23 = _Frame.getNLS("msg23", "");
			
			System.String msg24 = _Frame.getNLS("msg24", "");
			
			// The portal servlet URI sits between the localized fragments msg23 and msg24 and ends
			// every message.
			System.String endAbsoluteURI = msg23 + CATServletManager.getURI(iDialog.getSession(), "portal") + msg24;
			
			// Shared prefix holding the new workspace name and the submitting user's id between
			// localized fragments; each message then adds that user's right name.
			System.String commonMsg = msg1 + WSNewName + msg3 + "" + _Frame.getSession().getUserID() + msg4;
			
			// Localized msg25 followed by the new workspace name, passed to the mail launcher.
			System.String startWPname = _Frame.getNLS("msg25", "") + WSNewName;
			
			
			for (int i = 0; i < added_right.size(); i++)
			{
				System.String txtMessage = commonMsg + added_right.elementAt(i) + endAbsoluteURI;
				collectionOfMessages.addElement(txtMessage);
			}
			
			try
			{
				// No launcher is created when no user was added.
				if (added_mail.size() > 0)
				{
					com.quavanex.enovcollaborativeworkspace.enovcwsutils.ENOVMailLauncher email = new com.quavanex.enovcollaborativeworkspace.enovcwsutils.ENOVMailLauncher(added_mail, collectionOfMessages, startWPname, iDialog.getSession());
					email.sendmail();
				}
			}
			catch(java.io.IOException IOe)
			{
				// A send failure is only traced, and onSubmit goes on with its notifications.
				_trace.printStackTrace(IOe);
			}
		}
		
		// onCancel method
		//---------------- 
		public virtual void  onCancel(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			if (_trace.isActivated()) _trace.println("WSID : " + WSID);
			com.quavanex.catjdialog.CATDocumentManager docM = com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(iDialog);
			// Leaves without saving the name or the ACL.
			docM.unstack();
		}
		
		// onACLModified method
		//---------------- 
		public virtual void  onACLModified(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			if (_trace.isActivated())_trace.println("The ACL has been modifed");
			
		}
		
		public ENOVWorkspaceProperties()
		{
			debug = false;
			Dialog = null;
		}
	}
}
