/*
 * Drives a dialog that adds a link document to a workspace from a URL or path and a title.
 * onCreate reads the workspace ID from the dialog document, shows the workspace name in the frame
 * title and generates one DOCID for the new link. onSubmit validates both fields, checks write
 * authorization and creates the link through the LORDELOR access layer. It then sends a workspace
 * notification and a tree notification. Errors are shown in _ResultLabel and keep the frame open;
 * success unstacks it.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using com.quavanex.enovcollaborativeworkspace.@internal;
using com.quavanex.PPRNBJdialog;
using com.quavanex.PPRNBbase.uid;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;
using System;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
public partial class ENOVDocumentLinkCreate
{
private static CATTrace             _trace              = null;
private static ENOVWorkspaceNotification _updateWsNotification = null;
public CATDialogFrame _DialogFrame;
public CATFrame       _Frame;
public CATLabel       _ResultLabel;
public CATTextField   _onText;
public CATTextField   _onText2;
private String        TextInTextField= "";
private String        TextInTextField2="";
/// <summary>
/// Generated once in onCreate and used as the internal ID in the link's PortalUID.
/// </summary>
private String        DOCID="";
/// <summary>
/// Workspace ID decoded from the dialog document in onCreate; onSubmit uses it for authorization,
/// creation and both notifications.
/// </summary>
private String        WSID;
private String        Title="";
private String        type           = null;

public virtual void onBack(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    // Close the frame
    CATDocumentManager dm = CATDocumentManager.getDocumentManager(iDialog);
    dm.unstack();
}

public static ENOVWorkspaceNotification getWSNotification()
{
    return _updateWsNotification;
}

public virtual void onSubmit(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    // On recupere la chaine de caracteres saisis.
    TextInTextField = _onText.getText();
    TextInTextField2 = _onText2.getText();

    if (_trace.isActivated())
        _trace.println("TextInTextField=" + TextInTextField);

    if (_trace.isActivated())
        _trace.println("TextInTextField2=" + TextInTextField2);

    // Both the URL (first field) and the title (second field) must be non-empty, else
    // Enter_Document_Name_Etc is shown.
    if (!StringImpl.equals(TextInTextField, "") && !StringImpl.equals(TextInTextField2, ""))
    {
        if (StringImpl.startsWith(TextInTextField, "http://") ||
            StringImpl.startsWith(TextInTextField, "driver") ||
            StringImpl.startsWith(TextInTextField, "https://") ||
            (StringImpl.startsWith(TextInTextField, "\\\\") && !StringImpl.equals(TextInTextField,
            "\\\\")) ||
            StringImpl.startsWith(TextInTextField, "vpm") ||
            StringImpl.startsWith(TextInTextField, "ftp://"))
        {
            File isFile = new File(TextInTextField);
            // Only UNC paths are checked on disk; other prefixes are not tested for existence.
            if (StringImpl.startsWith(TextInTextField, "\\\\") && (isFile.exists() == false))
            {
                _ResultLabel.setTitle(_ResultLabel.getNLS("File_exist",
                    "File or directory not exist"));
            }
            else
            {
                // Check if you have the right to add an Element
                if (!BookmarkSecurityService.isAuthorizedToCreateBookmark(
                    iDialog.getSession(), PortalUID.getPortalUID(WSID)))
                {
                    // If the user lacks authorization, the DetailMessageBox entry of the Workspace
                    // catalog is shown and the frame stays open.
                    _ResultLabel.setTitle(iDialog.getSession().getMessageCatalog()
                        .getCatalog("Workspace").getProperty("DetailMessageBox", ""));
                    return;
                }

                String currentUserId = "" + this._Frame.getSession().getUserID();

                String docType = "link";
                // Example: DOCID abc gives the ID Reference#Document_ID#abc in the default
                // environment of the Workspace adapter, with type link.
                PortalUID WSPortalUID = PortalUID.getPortalUID("Workspace", "default",
                    "Reference#" + "Document_ID" + "#" + DOCID, docType);

                if (_trace.isActivated())
                    _trace.println("WSPortalUID : " + WSPortalUID.ToString());

                // create the Item and Bookmarks using createTemporaryCtxtWS
                // use the new PortalUID
                // use TextInTextField2 for the title
                // use value of TextInTextField for the URL of the item
                // the bookmarks are then directly inserted in the WS folder
                // retrieve the folder has parameter to createTemporaryCtxtWS
                LORDELORAccessFactory.getAccess().CreateDoc(WSPortalUID.ToString(), TextInTextField2,
                    TextInTextField, WSID, currentUserId, "NOCHECK-OUT", null);
                
                Vector parameters = new Vector();
                
                // Parameters of the workspace notification, in order: the workspace title, then
                // WSID.
                parameters.addElement(Title);
                parameters.addElement(WSID);
                
                CATHookup.getHookup(iDialog.getSession()).sendNotification(
				      new ENOVWorkspaceNotification(parameters));

                // send notification to indentify the workspace and down the
                // tree and show up the Children
                PortalUID workspaceID = PortalUIDServices.convertToUID(WSID);
                String adapter = workspaceID.getAdapter();
                String environment = workspaceID.getEnvironment();
                String id = workspaceID.getID();
                String extension = workspaceID.getType();
                // Rebuilding the UID from adapter, environment, ID and type drops any parameters
                // WSID carried, so the tree notification names the plain workspace node.
                PortalUID workspaceUIDWithoutParameter = PortalUID.getPortalUID(adapter,
                    environment, id, extension);

                CATHookup.getHookup(iDialog.getSession()).sendNotification(
                    new LORDELORTreeNotification(workspaceUIDWithoutParameter,
                    1));                        
                
                CATDocumentManager docMgr = CATDocumentManager.getDocumentManager(iDialog);
                docMgr.unstack();
            }
        }
        else
            _ResultLabel.setTitle(_ResultLabel.getNLS("Enter_valid_URL", ""));
    }
    else
    {
        _ResultLabel.setTitle(_ResultLabel.getNLS("Enter_Document_Name_Etc", ""));
    }
}

public virtual void onCreate(CATDialog iSource, CATNotification iNotification, Object iData)
{
    if (_trace.isActivated())
        _trace.println("passage dans oncreate");

    // Field limits: 512 characters for the URL and 510 for the title.
    _onText.setMaxLength(512);
    _onText2.setMaxLength(510);
    CATDocumentManager docMgr = CATDocumentManager.getDocumentManager(iSource);

    // The dialog document holds the workspace ID in encoded binary form, which is decoded into a
    // string here.
    WSID = StringImpl.createString(CATUtilities.decodeBinary(CATDocumentManager.getDocument(iSource)));

    // get the Title of the workspace
    Title = (String)LORDELORAccessFactory.getAccess().getAllFromWorkspace(WSID).get(
        "RichAtt:Workspace_Name");

    // The frame title shows the NLS prefix followed by the workspace name, and only when a name
    // was found.
    if (Title != null && !StringImpl.equals(Title, ""))
        _DialogFrame.setTitle(this._DialogFrame.getNLS("Title", "") + Title);

    _ResultLabel.setTitle("");

    // generate DOCID which is the internal id of the Document used to
    // creat its PortalUID
    DOCID = GUIDGenerator.generate();
}

public virtual void onText(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    // On recupere la chaine de caracteres saisis.
    TextInTextField = _onText.getText();
}

public virtual void onText2(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    // On recupere la chaine de caracteres saisis.
    if (_trace.isActivated())
        _trace.println("on passe dans onText2");

    TextInTextField2 = _onText2.getText();
}
} /* ENOVDocumentLinkCreate */
} /* package com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl */
