/*
 * Creates a child workspace under the workspace whose id is in WID_FATHER, which must hold the
 * parent id before onSubmit runs. onSubmit reads the name and the ACL editor's ACL, creates the
 * workspace with a GUID-based id, keeps the returned id in WSID and mails every ACL user through
 * mailLaunch. After that block, whether or not it raised an IOException, it broadcasts a workspace
 * notification and a tree notification for the parent and then closes the dialog. alreadySubmit
 * turns later submits into no-ops once one has started; only an empty name clears it.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	using com.quavanex.catjsystem.catjsyadmin;
	using com.quavanex.enovfederationaccess.enovfedeutils;
	using com.quavanex.PPRNBJdialog;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
	using System;

	public partial class ENOVWorkspaceCreateChild : CATUserDialog
	{
		private static ENOVWorkspaceNotification _updateWsNotification;

		private static CATTrace _trace;

		private bool debug;

		public CATDialogFrame _DialogFrame;

		public CATACLEditor _ACLEditor;

		public CATFrame _Frame;

		public CATDialog Dialog;

		public CATTextField _TextField1;

		private String subjectInTextField;

		private CATACL _acl;

		private java.io.OutputStream oStream;

		/// <summary>
		/// Parent id string; onSubmit converts it to a PortalUID for both notifications.
		/// </summary>
		private String WID_FATHER;

		private ENOVMap WSProperties;

		/// <summary>
		/// Recipient addresses appended by mailLaunch, one per ACL entry, paired by index with the
		/// rights vector.
		/// </summary>
		private java.util.Vector email;

		private bool historyCheck;

		private bool alreadySubmit;

		private CATSecurityToken _readAccess;

		private CATSecurityToken _writeAccess;

		/// <summary>
		/// Id returned by the creation call; stays null until a submit gets that far.
		/// </summary>
		private String WSID;

		/// <summary>
		/// Initialised empty and sent as the first element of the notification payload.
		/// </summary>
		private String Title;

		public static ENOVWorkspaceNotification getWSNotification()
		{
			return _updateWsNotification;
		}

		public ENOVWorkspaceCreateChild()
		{
			debug = false;
			Dialog = null;
			subjectInTextField = "";
			_acl = null;
			oStream = null;
			WSProperties = new ENOVMap();
			email = new java.util.Vector();
			historyCheck = false;
			alreadySubmit = false;
			_readAccess = CATSecurityToken.@get("Read Access");
			_writeAccess = CATSecurityToken.@get("Write Access");
			WSID = null;
			Title = "";
		}

		/// <summary>
		/// Same initial state as the parameterless constructor; only this form passes a parent, a
		/// name and the dialog resource name to the base.
		/// </summary>
		public ENOVWorkspaceCreateChild(CATDialog iParent, String iName)
			: base(iParent, iName, "ENOVWorkspaceCreateChild")
		{
			debug = false;
			Dialog = null;
			subjectInTextField = "";
			_acl = null;
			oStream = null;
			WSProperties = new ENOVMap();
			email = new java.util.Vector();
			historyCheck = false;
			alreadySubmit = false;
			_readAccess = CATSecurityToken.@get("Read Access");
			_writeAccess = CATSecurityToken.@get("Write Access");
			WSID = null;
			Title = "";
		}

		public void onClose(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iDialog);
			documentManager.unstack();
		}

		public void onSubmit(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			if (!alreadySubmit)
			{
				if (_trace.isActivated())
				{
					_trace.println("ds le on submit");
				}
				alreadySubmit = true;
				subjectInTextField = _TextField1.getText();
				CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iDialog);
				// An empty name shows the localized message box and re-enables submit.
				if (!subjectInTextField.Equals(""))
				{
					_acl = _ACLEditor.getACL();
					String iOwnerID = "" + _Frame.getSession().getUserID();
					try
					{
						if (_trace.isActivated())
						{
							_trace.println("Ds onSave");
						}
						// An IOException from streaming the ACL skips creation, the stream close
						// and the mail.
						oStream = new java.io.ByteArrayOutputStream();
						// Here the stream is flushed and closed after the creation call, unlike the
						// create dialog which closes it before.
						_acl.stream(oStream);

						String iWId = GUIDGenerator.generate();

						// "Workspace#Workspace_ID#" plus a fresh GUID gives every child a distinct
						// id.
						PortalUID wsPortalUid = PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + iWId, "Workspace");
						WSID = LORDELORAccessFactory.getAccess().CreateWSChildWithWID(subjectInTextField, iOwnerID, _acl, WID_FATHER, wsPortalUid.ToString(), "1");

						oStream.flush();
						oStream.close();
						mailLaunch(iDialog);
					}
					catch (java.io.IOException e)
					{
						_trace.printStackTrace(e);
					}
					// Runs after the try block, so the refresh notifications go out even when
					// creation was skipped. The payload is Title followed by the parent's UID
					// string, where the create dialog sends "ROOT" and the raw id.
					PortalUID FatherWorkspaceUID = PortalUIDServices.convertToUID(WID_FATHER);
					java.util.Vector payload = new java.util.Vector();
					payload.addElement(Title);
					payload.addElement(FatherWorkspaceUID.ToString());
					CATHookup.getHookup(iDialog.getSession()).sendNotification(new ENOVWorkspaceNotification(payload));
					CATHookup.getHookup(iDialog.getSession()).sendNotification(new LORDELORTreeNotification(FatherWorkspaceUID, 1));
					if (_trace.isActivated())
					{
						_trace.println("apres hookup");
					}
					documentManager.unstack();
				}
				else
				{
					alreadySubmit = false;
					documentManager.MessageBox(_Frame.getNLS("TitleMessageBox", ""), _Frame.getNLS("DetailMessageBox", ""), 1);
				}
			}
		}

		/// <summary>
		/// One message per ACL entry: a head (msg1, name, msg2, creator id, msg22, space), the
		/// right name, then a tail (msg23, portal URI, msg24), paired by index with the addresses
		/// in email. _acl must be set, which onSubmit does first. An ACL with two entries yields
		/// two messages and two addresses.
		/// </summary>
		public void mailLaunch(CATDialog iDialog)
		{
			java.util.Vector messages = new java.util.Vector();
			java.util.Vector rights = new java.util.Vector();
			// Each entry's security token name becomes the right, and its sid is looked up as a
			// user to get the mail address.
			java.util.Enumeration enumeration = _acl.getEntries();

			while (enumeration.hasMoreElements())
			{
				CATACL.Entry entry = (CATACL.Entry)enumeration.nextElement();
				rights.addElement(entry._st.getName());

				String userName = entry._sid;

				String mailOfUsers = _Frame.getSession().getPO().getUserFromID(userName).getMail();

				email.addElement(mailOfUsers);
			}
			String beforeName = _Frame.getNLS("msg1", "");
			String beforeCreator = _Frame.getNLS("msg2", "");
			String beforeRight = _Frame.getNLS("msg22", "");
			String beforePortal = _Frame.getNLS("msg23", "");
			String afterPortal = _Frame.getNLS("msg24", "");
			String head = beforeName + subjectInTextField + beforeCreator + "" + _Frame.getSession().getUserID() + beforeRight + " ";
			String tail = beforePortal + CATServletManager.getURI(iDialog.getSession(), "portal") + afterPortal;
			for (int i = 0; i < rights.size(); i++)
			{
				messages.addElement(head + rights.elementAt(i) + tail);
			}
			String subjectPrefix = _Frame.getNLS("msg3", "");
			String subject = subjectPrefix + subjectInTextField;
			if (_trace.isActivated())
			{
				_trace.println("vector msgmail=" + messages);
			}
			if (_trace.isActivated())
			{
				_trace.println("vector email@=" + email);
			}
			if (_trace.isActivated())
			{
				_trace.println("right: " + rights);
			}
			try
			{
				// A send IOException is only traced.
				ENOVMailLauncher mailLauncher = new ENOVMailLauncher(email, messages, subject, iDialog.getSession());
				mailLauncher.sendmail();
			}
			catch (java.io.IOException e)
			{
				_trace.printStackTrace(e);
			}
		}

		/// <summary>
		/// ACL edits are not tracked here; the editor's ACL is read in onSubmit.
		/// </summary>
		public void onACLModified(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
		}
	}
}
