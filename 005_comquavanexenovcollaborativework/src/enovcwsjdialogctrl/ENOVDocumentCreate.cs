/*
 * Drives a dialog that uploads a file, records it as a document through the Workspace web service
 * and then bookmarks it in the WSID workspace. onActivateUpload prepares the target stream: a
 * temporary file under _rootCache when _cacheActivated is set, or an in-memory buffer otherwise.
 * onUpload checks the received content and proposes a name from the source path. onSubmit sends
 * the name, owner, extension and either the bytes or the temporary path, then bookmarks the
 * returned identifier. baos is set only by onActivateUpload, and onSubmit reports
 * no_document_selected while it is still null.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using com.quavanex.enovcollaborativeworkspace.exception;
using com.quavanex.enovcollaborativeworkspace.@internal;
using com.quavanex.enovcollaborativeworkspace.services;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.PPRNBJdialog;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services;
using com.quavanex.PPRNBregistry.services.document;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.pprgenericws;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;
using System;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
public partial class ENOVDocumentCreate
{
private static CATTrace _trace  = null;
private String         WSID     = null;
/// <summary>
/// Upload target shared by the handlers: a buffered FileOutputStream in cache mode, else a
/// ByteArrayOutputStream. onUpload and onSubmit cast it to ByteArrayOutputStream whenever
/// _cacheActivated is false, so the mode must not change between activation and submit.
/// </summary>
private OutputStream   baos     = null;
private bool           historyCheck = false;
private String         Title = "";
/// <summary>
/// Extension found by onUpload and sent as DMIMETYPE by onSubmit; it stays empty if no upload set
/// it.
/// </summary>
private String         extensionFile = "";
[com.ms.vjsharp.cor.JavaFlags(0x00000000)]
public String          temporaryFileName;
[com.ms.vjsharp.cor.JavaFlags(0x00000000)]
public bool            _cacheActivated;
[com.ms.vjsharp.cor.JavaFlags(0x00000000)]
public String          _rootCache = "";
public CATDialogFrame _DialogFrame;
public CATFrame       _Frame;
public CATLabel       _ResultLabel;
public CATTextField   _Name;
public CATUploadButton _Upload;

public virtual void onBack(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    // Close the frame
    this.deleteCache();
    CATDocumentManager dm = CATDocumentManager.getDocumentManager(iDialog);
    dm.unstack();
}

/**
   * Window activation callback,
   * Default action : Clear strings
   * @param iDialog Dialog or Notification source
   * @param iNotification Notification sent
   * @param iData Notification additional data
   */
public virtual void onActivateUpload(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    //call method onActivateUpload
    _trace.println("onActivateUpload method");

    // deleteCache runs while baos and temporaryFileName still refer to the previous activation,
    // before they are replaced below.
    this.deleteCache();
    try
    {
        if (_cacheActivated)
        {

            // here we never build for Windows environnment. Assume only UNIX
            // Platform
            String fileSeparator = java.lang.System.getProperty("file.separator");
            // The name is _rootCache followed directly by a GUID with no separator added, so
            // _rootCache has to end with its own separator; e.g. a root of /tmp/cache/ gives
            // /tmp/cache/ followed by the GUID.
            temporaryFileName = _rootCache + GUIDGenerator.generate();
            // Writes reach the temporary file through a 4096-byte buffer.
            baos = new BufferedOutputStream(new FileOutputStream(new File(temporaryFileName)), 4096);
        }
        else
            baos = new ByteArrayOutputStream();

        // The upload button writes the received bytes into this stream; the name field is emptied
        // so onUpload can fill it from the new source.
        _Upload.setTargetStream(baos);
        _Name.setText("");
    }
    catch (IOException e)
    {
        // On failure the error is only printed, and setTargetStream is skipped.
        e.printStackTrace();
    }
}

public virtual void onUpload(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    // On recupere la chaine de caracteres
    // tapee par l'utilisateur.
    String Filename = _Upload.getSource();
    if (!StringImpl.equals(Filename, "") && (Filename != null))
    {
        // In memory mode an empty buffer means no content arrived, so an error box is shown and no
        // name is proposed; in cache mode the file size is not checked.
        if (_cacheActivated == false)
            if (((ByteArrayOutputStream)baos).size() <= 0) {
                CATDocumentManager dm = CATDocumentManager.getDocumentManager(iDialog);
                CATPPRWidgetError error = new CATPPRWidgetError(
                    "DocumentCreate", "no_found_document");

                if (dm != null)
                    dm.errorBox(error, "DocumentCreate", 2);
                return;
            }
        // Takes the last backslash-separated token as the file name: for C:\docs\report.pdf there
        // are 3 tokens, max is 2, two are skipped and report.pdf is read. A source without
        // backslashes is one token and is used whole.
        StringTokenizer lt = new StringTokenizer(Filename, "\\");
        int max = lt.countTokens() - 1;
        int i;
        for (i = 0; i < max; ++i) {
			lt.nextToken();
		}
        int startInd = StringImpl.indexOf(Filename, lt.nextToken());
        if (startInd != -1)
        {
            String tmpFileName = StringImpl.substring(Filename, startInd);
            extensionFile = LORDELORDocumentServices.getDocumentExtension(tmpFileName);

            if (extensionFile != null && StringImpl.length(extensionFile) > 0)
            {
                // Strips the extension and the character before it: if the extension returned is
                // pdf, lastIndexOf gives 7 in report.pdf and substring(0, 6) leaves report. If the
                // extension starts at index 0, the name is kept whole.
                startInd = StringImpl.lastIndexOf(tmpFileName, extensionFile);
                if (startInd > 0)
                    tmpFileName = StringImpl.substring(tmpFileName, 0, startInd - 1);
            }

            _Name.setText(tmpFileName);
        }
    }
}

public virtual void onSubmit(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    // Envoyer le contenu demandé
    if (!StringImpl.equals(_Name.getText(), "") && (baos != null))
    {
        try
        {
            // Requires a name and a prepared stream; if the user may not write to WSID, the
            // handler ends with no message and the frame open.
            if (BookmarkSecurityService.isAuthorizedToCreateBookmark(
                iDialog.getSession(), PortalUID.getPortalUID(WSID)))
            {
                String GUIDUUID = GUIDGenerator.generate();

                // get ws service
                String serviceName = WSRegisterManager.getRegisterManager(iDialog.getSession()).
                    getWebServiceForAdapter("Workspace");
                SessionToken SessionT = WSRegisterManager.getRegisterManager(iDialog.getSession()).getSessionToken("Workspace");

                Replica ctxt = new Replica("Document");
                // One Document class carries every attribute; each is declared on the class before
                // createInstance, and the instance travels inside the Replica ctxt.
                ClassDef ctxtClass = ctxt.createClassDef("Document");

                // Attributes
                AttributeDefList ctxtAttributeList = ctxtClass.getAttributes();

                // Title
                AttributeDef ctxtNameAttr = new AttributeDef("DNAME", AttributeType.String);
                ctxtClass.getAttributes().add(ctxtNameAttr);

                // Owner
                AttributeDef ctxtOwnerAttr = new AttributeDef("DOWNER", AttributeType.String);
                ctxtClass.getAttributes().add(ctxtOwnerAttr);

                // mimeType
                AttributeDef ctxtMimeAttr = new AttributeDef("DMIMETYPE", AttributeType.String);
                ctxtClass.getAttributes().add(ctxtMimeAttr);

                // LORDELOR WID
                AttributeDef ctxtWIDAttr = new AttributeDef("WID", AttributeType.String);
                ctxtClass.getAttributes().add(ctxtWIDAttr);

                // DBLOB
                AttributeDef ctxtBlobAttr = new AttributeDef("DBLOB", AttributeType.Binary);
                ctxtClass.getAttributes().add(ctxtBlobAttr);

                // DCHECK is set to " " so as not to execute the checkout
                // but to execute the checkin
                AttributeDef ctxtCheckInAttr = new AttributeDef("DCHECK", AttributeType.String);
                ctxtClass.getAttributes().add(ctxtCheckInAttr);

                // FOLDERTYPE is "" or "mynetwork"
                AttributeDef ctxtTypeAttr = new AttributeDef("FOLDERTYPE", AttributeType.String);
                ctxtClass.getAttributes().add(ctxtTypeAttr);

                // FILEPATH is to check if the URL of the file is ok
                AttributeDef ctxtFilePathAttr = new AttributeDef("FILEPATH", AttributeType.String);
                ctxtClass.getAttributes().add(ctxtFilePathAttr);

                // fill the instance
                Instance ctxtInst = ctxtClass.createInstance();

                String currentUserId = "" + this._Frame.getSession().getUserID();
                ctxtInst.setValue(ctxtNameAttr, _Name.getText());
                ctxtInst.setValue(ctxtOwnerAttr, currentUserId);
                ctxtInst.setValue(ctxtMimeAttr, extensionFile);
                ctxtInst.setValue(ctxtWIDAttr, WSID);
                ctxtInst.setValue(ctxtCheckInAttr, " ");
                // Only one of DBLOB and FILEPATH is filled: the in-memory bytes, or the temporary
                // file path.
                if (_cacheActivated == false)
                    ctxtInst.setValue(ctxtBlobAttr, ((ByteArrayOutputStream)baos).toByteArray());
                else
                    ctxtInst.setValue(ctxtFilePathAttr, temporaryFileName);

                PortalUID targetFolder = (PortalUID)iDialog.getSession().getProperty("SetAsCurrentNode");
                // With no current node in the session, or one whose ID starts with root, the
                // document is marked mynetwork; otherwise FOLDERTYPE is left unset.
                if (targetFolder == null || StringImpl.startsWith(targetFolder.getID(), "root"))
                    ctxtInst.setValue(ctxtTypeAttr, "mynetwork");

                IdentifierArrayHolder ids = new IdentifierArrayHolder();

                // create a Target use to obtain the WID of the bookmark
                PortalUID newBookmarkId = null;
                try
                {
                    // get service
                    IPPRGenericServices2 generic = (IPPRGenericServices2)CATServiceManager.getInstance()
                        .findService(serviceName);

                    Status status = generic.createObjects(SessionT, ctxt, ids);
                    String stat = status != null ? status.getStatus() : null;
                    // A status that contains "failed" in any case is traced and reported; no
                    // bookmark is made and the frame stays open.
                    if ((stat != null) &&
                        (StringImpl.indexOf(StringImpl.toLowerCase(stat), "failed") != -1))
                    {
                        _trace.println("createTemporaryCtxtWS error =" + stat);
                        CATDocumentManager.getDocumentManager(iDialog).errorBox(new CATError(
                            "FavoritesDocumentCreate", stat), "ENOVDocumentCreate",
                            2);
                        return;
                    }
                    else
                    {
                        // Only the first returned identifier is used to build the bookmark target;
                        // with none, no bookmark is made.
                        Identifier[] target = ids.getValue();
                        if ((target != null) && (target.Length > 0))
                        {
                            String id = StringImpl.createString(target[0].getIdentifier());
                            newBookmarkId = PortalUID.getPortalUID(id);
                        }
                    }
                }
                catch (CATServiceException e)
                {
                    // A service exception is reported and newBookmarkId stays null. Control then
                    // falls through, so no bookmark is made, but the cache is still deleted and
                    // the frame is closed.
                    CATDocumentManager.getDocumentManager(iDialog).errorBox(new CATError(
                        "FavoritesDocumentCreate", e.getMessage()), "ENOVDocumentCreate",
                        2);

                    if (_trace.isActivated())
                        _trace.printStackTrace(e);
                }

                // create the bookmark element
					if (newBookmarkId != null)
					{
						// Bookmarks the new document in the WSID workspace. That call checks
						// authorization again and may throw BookmarkException, which is handled
						// below without closing the frame.
						PortalUID bookmarkPUID = PortalUID.getPortalUID(WSID);
						BookmarkService.bookmarkElement(iDialog.getSession(),
						                                bookmarkPUID, new PortalUID[] { newBookmarkId });
					}
                // delete cached resources
                this.deleteCache();

                // Close the frame
                CATDocumentManager docMgr = CATDocumentManager.getDocumentManager(iDialog);
                docMgr.unstack();
            }
        }
        catch (BookmarkException exc)
        {
            // On a bookmark failure the cache is released and the error shown, and the frame stays
            // open.
            this.deleteCache();
            CATDocumentManager.getDocumentManager(iDialog).errorBox(exc, "ENOVDocumentCreate", 2);
        }
    }
	  else if (baos == null)
	  {
	      // Reached when no stream was prepared, that is, onActivateUpload has not run; an empty
	      // name with a stream present gives no message.
	      CATDocumentManager dm = CATDocumentManager.getDocumentManager(iDialog);
	      CATPPRWidgetError error = new CATPPRWidgetError("DocumentCreate",
	                                                      "no_document_selected");
	
	      if (dm != null)
	          dm.errorBox(error, "DocumentCreate", 2);
	  }
}
} /* ENOVDocumentCreate */
} /* package com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl */
