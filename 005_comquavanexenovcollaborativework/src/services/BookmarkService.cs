using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using com.quavanex.enovcollaborativeworkspace.exception;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.@internal;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using System;

namespace com.quavanex.enovcollaborativeworkspace.services
{
/**
   * Bookmark service class.</br>
   *
   * This service creates bookmarks in current workspace.
   */
public partial class BookmarkService
{
/**
       * Method bookmarkElement.</br>
       * This service creates bookmarks in current workspace.</br>
       *
       * @param iSession The Current Session.
       * @param iElementID Element selected to create bookmark.
       * @exception BookmarkException Raised when error occured while creating the
       *              bookmark.
       */
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/BookmarkException;")]
public static void  bookmarkElement(CATSession iSession, PortalUID[] iElementID) /* throws BookmarkException */
{
    // Passing null metadata lets the four-argument overload resolve the current folder and forward
    // it unchanged.
    bookmarkElement(iSession, iElementID, null);
}

/**
       * Method bookmarkElement.</br>
       * This service creates bookmarks in current workspace.</br>
       *
       * @param iSession The Current Session.
       * @param iElementID Element selected to create bookmark.
       * @param metadata Metadata array on element edition
       * @exception BookmarkException Raised when error occured while creating the
       *              bookmark.
       */
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/BookmarkException;")]
public static void  bookmarkElement(CATSession iSession, PortalUID[] iElementID, String[] metadata) /* throws BookmarkException */
{
    // The folder is read from the session each time, so a bookmark follows whatever node is
    // current at the call.
    PortalUID currentFolder = getCurrentFolder(iSession);
    bookmarkElement(iSession, currentFolder, iElementID, metadata);
}

/**
       * Method bookmarkElement.</br>
       * This service creates bookmarks in the given workspace</br>
       *
       * @param iSession The Current Session.
       * @param iCurrentFolder The Current workspace ID
       * @param iElementID Element selected to create bookmark.
       * @exception BookmarkException Raised when error occured while creating the
       *              bookmark.
       */
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/BookmarkException;")]
public static void  bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, PortalUID[] iElementID) /* throws BookmarkException */
{
    bookmarkElement(iSession, iCurrentFolder, iElementID, null);
}

/**
       * Method bookmarkElement.</br>
       * This service creates bookmarks in current workspace</br>
       *
       * @param iSession The Current Session.
       * @param iElementID Element selected to create bookmark.
       * @param metadata Metadata array on element edition
       * @exception BookmarkException Raised when error occured while creating the
       *              bookmark.
       */
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/BookmarkException;")]
public static void  bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, PortalUID[] iElementID, String[] metadata) /* throws BookmarkException */
{
    // A null element array returns before the security check, so no exception and no tree
    // notification are raised.
    if (iElementID == null)
        return;

    // Check if you have the right to add an Element
    if (!com.quavanex.enovcollaborativeworkspace.@internal.BookmarkSecurityService
        .isAuthorizedToCreateBookmark(iSession, iCurrentFolder))
    {
        // The thrown message is the catalog text itself; when the "DetailMessageBox" key is absent
        // the message is empty.
        CATMessageCatalog catalog = iSession.getMessageCatalog();
        throw new BookmarkException(null, "BookmarkException", catalog.getCatalog("Workspace").getProperty("DetailMessageBox", ""));
    }

    // Change folder UID for mynetwork root
    PortalUID currentFolder = null;
    // Tree nodes whose ID starts with "root" stand for the user's network root; they are mapped to
    // that user's MyNetwork workspace.
    bool startsWithRoot = StringImpl.startsWith(iCurrentFolder.getID(), "root");
    String currentUserID = "" + iSession.getUserID();
    if (startsWithRoot)
    {
        // When no MyNetwork workspace exists for the user, the code falls back to the real UID
        // behind the tree node.
        String myNetworkWID = LORDELORAccessFactory.getAccess().getWIDFromTypeWorkspace("MyNetwork", currentUserID);
        if (myNetworkWID != null)
            currentFolder = PortalUIDServices.convertToUID(myNetworkWID);
        else
            currentFolder = PortalUIDTreeUtils.extractRealPUID(iCurrentFolder);
    }
    else
        currentFolder = PortalUIDTreeUtils.extractRealPUID(iCurrentFolder);

    // Create bookmark for the element

    Vector parameters = new Vector();
    // The first notification parameter is left empty here, while the link dialog puts the
    // workspace title in that slot.
    parameters.addElement("");

    // Each element is bookmarked on its own, and a failure on one element stops the loop with no
    // rollback of the bookmarks already made.
    int length = iElementID.Length;
    for (int i = 0; i < length; i++)
    {
        // The name is fetched with the limit 300 before each bookmark is created.
        String nameOfElement = getObjectName(iSession, iElementID[i], 300);
        bookmarkElement(
            iSession,
            currentFolder,
            nameOfElement,
            iElementID[i],
            metadata);
    }

    // The folder is added only after the loop, so a failure inside the loop means no tree refresh
    // is sent.
    parameters.addElement(currentFolder.ToString());
    // Send Tree update notification
    CATHookup.getHookup(iSession).sendNotification(
        new ENOVWorkspaceNotification(parameters));
}

/**
       * Method bookmarkElement.</br>
       * This service creates bookmarks in current workspace.</br>
       *
       * @param iSession The Current Session.
       * @param iBookmarkName Name of the Bookmark.
       * @param iElementID Element selected to create bookmark.
       * @exception BookmarkException Raised when error occured while creating the
       *              bookmark.
       */
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/BookmarkException;")]
public static void  bookmarkElement(CATSession iSession, String iBookmarkName, PortalUID iElementID, String[] metadata) /* throws BookmarkException */
{
    // This overload checks write permission and maps the root folder as the other overloads do.
    PortalUID currentFolder = getCurrentFolder(iSession);
    if (!com.quavanex.enovcollaborativeworkspace.@internal.BookmarkSecurityService
        .isAuthorizedToCreateBookmark(iSession, currentFolder))
    {
        CATMessageCatalog catalog = iSession.getMessageCatalog();
        throw new BookmarkException(null, "BookmarkException", catalog.getCatalog("Workspace").getProperty("DetailMessageBox", ""));
    }
    if (StringImpl.startsWith(currentFolder.getID(), "root"))
    {
        String myNetworkWID = LORDELORAccessFactory.getAccess().getWIDFromTypeWorkspace("MyNetwork", "" + iSession.getUserID());
        if (myNetworkWID != null)
            currentFolder = PortalUIDServices.convertToUID(myNetworkWID);
        else
            currentFolder = PortalUIDTreeUtils.extractRealPUID(currentFolder);
    }
    else
        currentFolder = PortalUIDTreeUtils.extractRealPUID(currentFolder);
    bookmarkElement(iSession, currentFolder, iBookmarkName, iElementID, metadata);
}

/**
       * Method bookmarkElement.</br>
       * This service creates bookmarks in current workspace.</br>
       *
       * @param iSession The Current Session.
       * @param iCurrentFolder The Current workspace ID
       * @param iBookmarkName Name of the Bookmark.
       * @param iElementID Element selected to create bookmark.
       * @exception BookmarkException Raised when error occured while creating the
       *              bookmark.
       */
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/BookmarkException;")]
public static void  bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, String iBookmarkName, PortalUID iElementID) /* throws BookmarkException */
{
    // Null metadata is passed so that the full overload does the work.
    bookmarkElement(iSession, iCurrentFolder, iBookmarkName, iElementID, null);
}

/**
       * Method bookmarkElement.</br>
       * This service creates bookmarks in current workspace.</br>
       *
       * @param iSession The Current Session.
       * @param iCurrentFolder The Current workspace ID
       * @param iBookmarkName Name of the Bookmark.
       * @param iElementID Element selected to create bookmark.
       * @param metadata Metadata array on element edition
       * @exception BookmarkException Raised when error occured while creating the
       *              bookmark.
       */
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/BookmarkException;")]
public static void  bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, String iBookmarkName, PortalUID iElementID, String[] metadata) /* throws BookmarkException */
{

    // currentSession
    String currentUserId = "" + iSession.getUserID();

    // ID of the element to bookmark
    String documentId = iElementID.getID();

    // The extension is read from the source element and stored with the bookmark unchanged.
    String fileExtension = iElementID.getExtension();

    // Use generated ID for bookmark : UUIDGenerator is not available on AU2.1
    String currentId = com.quavanex.enovcollaborativeworkspace.enovcwsutils.GUIDGenerator
        .generate();

    // The environment is read here, yet later lines never use it.
    String environment = iElementID.getEnvironment();

    // need to set the bookmark type as Document in order to display document
    // icon in the tree
    // also used by operation on document (action available on the document)
    // if the bookmarked element is not a document, bookmark type set to
    // Bookmark
    String type = "Bookmark";
    // Only elements from the "Persistency" adapter count as documents; any other element keeps its
    // own type as the internal type.
    String bookmarkInternalType = null;
    if (iElementID != null && StringImpl.startsWith(iElementID.getAdapter(), "Persistency"))
    {

        // The "Document" type gives the tree its document icon and enables the document actions.
        type = "Document";
        bookmarkInternalType = "Document";
    }
    else
    {
        bookmarkInternalType = iElementID.getType();
    }

    // The bookmark UID has the form type#Document_ID#guid, for example
    // "Document#Document_ID#<guid>" under adapter Workspace, environment default.
    PortalUID portalUID = PortalUID.getPortalUID("Workspace", "default", type + "#" + "Document_ID" + "#"
        + currentId, bookmarkInternalType);

    // Size of the document is maintained for documents, bookmark keeps same
    // size as the original
    long size = -1;
    if (StringImpl.equals(type, "Document"))
    {
        java.util.Hashtable complexParameters = iElementID.extractParameters();
        if (complexParameters != null)
        {

            // this is newly created document so there was no history of
            // checkin
            String sizeStr = (String) complexParameters.get("Size");
            // A "Size" value that is not numeric makes Long.parseLong throw NumberFormatException,
            // which is not a BookmarkException.
            if (sizeStr != null)
                size = Long.parseLong(sizeStr);
        }
    }

    // "NOCHECK-OUT" creates the document record with no checkout, pointing at the source element's
    // full UID string.
    LORDELORAccessFactory.getAccess().CreateDoc(portalUID.ToString(), iBookmarkName, iElementID.ToString(),
        iCurrentFolder.toStringWithoutParameters(), currentUserId, "NOCHECK-OUT", fileExtension,
        size, metadata);
}
}
}
