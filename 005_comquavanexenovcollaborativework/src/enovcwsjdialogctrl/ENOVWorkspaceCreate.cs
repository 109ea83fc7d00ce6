/*
 * Creates a new workspace under a parent workspace from a dialog. onCreate must run first: it
 * decodes the parent id from the dialog's document into WID_FATHER, caps the name field and limits
 * the ACL editor to the read and write tokens. onSubmit then reads the name and the ACL, creates
 * the workspace with a GUID-based id, notifies listeners about the parent, mails every user in the
 * ACL through mailLaunch, broadcasts a workspace notification and closes the dialog. The
 * alreadySubmit flag turns later submits into no-ops once one has started.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	using com.quavanex.catjsystem.catjsyadmin;
	using com.quavanex.PPRNBJdialog;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
	using System;

	public partial class ENOVWorkspaceCreate : CATUserDialog
	{
		private static CATTrace _trace;

		private static ENOVWorkspaceNotification _updateWsNotification;
		public CATFrame _Frame;
		public CATTextField _TextField1;

		private java.io.OutputStream oStream;

		/// <summary>
		/// Recipient addresses filled by mailLaunch, one per ACL entry and in the same order as the
		/// rights; being a field, it keeps earlier entries if mailLaunch runs again on this
		/// instance.
		/// </summary>
		private java.util.Vector email;

		private String subjectInTextField;

		private bool historyCheck;

		/// <summary>
		/// Set at the start of onSubmit so that further submits do nothing; only the empty-name
		/// path clears it, which lets the user retry.
		/// </summary>
		private bool alreadySubmit;

		private CATSecurityToken _readAccess;

		private CATSecurityToken _writeAccess;

		public CATACLEditor _ACLEditor;

		private CATACL _acl;

		/// <summary>
		/// Parent workspace id set in onCreate; used as the creation parent and in both
		/// notifications sent by onSubmit.
		/// </summary>
		private String WID_FATHER;

		public static ENOVWorkspaceNotification getWSNotification()
		{
			return _updateWsNotification;
		}

		/// <summary>
		/// Sets the same initial state as the two-argument constructor, without the trace line.
		/// </summary>
		public ENOVWorkspaceCreate()
		{
			oStream = null;
			email = new java.util.Vector();
			subjectInTextField = "";
			historyCheck = false;
			alreadySubmit = false;
			_readAccess = CATSecurityToken.@get("Read Access");
			_writeAccess = CATSecurityToken.@get("Write Access");
			_acl = null;
		}

		public ENOVWorkspaceCreate(CATDialog iParent, String iName)
			: base(iParent, iName, "ENOVWorkspaceCreate")
		{
			oStream = null;
			email = new java.util.Vector();
			subjectInTextField = "";
			historyCheck = false;
			alreadySubmit = false;
			_readAccess = CATSecurityToken.@get("Read Access");
			_writeAccess = CATSecurityToken.@get("Write Access");
			_acl = null;
			if (_trace.isActivated())
			{
				_trace.println("ds le constructeur de WorkspaceCreate");
			}
		}

		/// <summary>
		/// Closes the dialog by unstacking its document; nothing is created.
		/// </summary>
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
				if (!subjectInTextField.Equals(""))
				{
					// The ACL is taken from the editor only at this point, so the editor's state
					// at submit is what gets stored and mailed.
					_acl = _ACLEditor.getACL();
					String iOwnerID = "" + _Frame.getSession().getUserID();
					try
					{
						if (_trace.isActivated())
						{
							_trace.println("Ds onSave");
						}
						// The ACL is streamed into an in-memory buffer; the
						// stream is closed before the workspace is created.
						oStream = new java.io.ByteArrayOutputStream();
						_acl.stream(oStream);
						oStream.flush();
						oStream.close();
						if (_trace.isActivated())
						{
							_trace.println("_acl.toString()" + _acl);
						}
						// The id string is "Workspace#Workspace_ID#" followed by a fresh GUID, so
						// each submit names a distinct workspace.
						String iWId = GUIDGenerator.generate();
						PortalUID wsPortalUid = PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + iWId, "Workspace");

						if (_trace.isActivated())
						{
							_trace.println("WID_FATHER======================================================================" + WID_FATHER);
						}
						LORDELORAccessFactory.getAccess().CreateWSChildWithWID(subjectInTextField, iOwnerID, _acl, WID_FATHER, wsPortalUid.ToString(), "1");
						PortalUID FatherWorkspaceUID = PortalUIDServices.convertToUID(WID_FATHER);
						CATHookup.getHookup(iDialog.getSession()).sendNotification(new LORDELORTreeNotification(FatherWorkspaceUID, 1));
						// Mail goes out only after creation and the tree notification have run; an
						// IOException in this block skips them, but the broadcast and close below
						// still run.
						mailLaunch(iDialog);
					}
					catch (java.io.IOException e)
					{
						_trace.printStackTrace(e);
					}
					// Payload is "ROOT" followed by the parent id; it is sent even when the try
					// block failed.
					java.util.Vector payload = new java.util.Vector();
					payload.addElement("ROOT");
					payload.addElement(WID_FATHER);
					CATHookup.getHookup(iDialog.getSession()).sendNotification(new ENOVWorkspaceNotification(payload));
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
		/// Builds one message per ACL entry and sends them with the matching addresses; _acl must
		/// already hold the ACL, as onSubmit sets it first. For an entry whose token is named "Read
		/// Access", the message is msg1, the workspace name, msg2, the creator's user id, msg22, a
		/// space, "Read Access", msg23, the portal URI and msg24.
		/// </summary>
		public void mailLaunch(CATDialog iDialog)
		{
			java.util.Vector messages = new java.util.Vector();
			java.util.Vector rights = new java.util.Vector();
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
			String tail = beforePortal + CATServletManager.getURI(iDialog.getSession(), "portal") + afterPortal;
			String head = beforeName + subjectInTextField + beforeCreator + "" + _Frame.getSession().getUserID() + beforeRight + " ";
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
				// A send failure is only traced; the dialog flow continues.
				ENOVMailLauncher mailLauncher = new ENOVMailLauncher(email, messages, subject, iDialog.getSession());
				mailLauncher.sendmail();
			}
			catch (java.io.IOException e)
			{
				_trace.printStackTrace(e);
			}
		}

		public override void onCreate(CATDialog iDialog, CATNotification iNotif, Object iData)
		{
			if (_trace.isActivated())
			{
				_trace.println("ds le onCreate de WorkspaceCreate");
			}
			// The document holds the parent id as binary, which is decoded here into a string.
			WID_FATHER = com.ms.vjsharp.lang.StringImpl.createString(CATUtilities.decodeBinary(CATDocumentManager.getDocument(iDialog)));
			if (_trace.isActivated())
			{
				_trace.println("0000000000WID_FATHER00000000=" + WID_FATHER);
			}
			_TextField1.setMaxLength(510);
			_ACLEditor.setTokens(new CATSecurityToken[2]
			{
				_readAccess,
				_writeAccess
			});
		}

		/// <summary>
		/// ACL edits need no handling here, since onSubmit reads the whole ACL from the editor.
		/// </summary>
		public void onACLModified(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
		}
	}
}
