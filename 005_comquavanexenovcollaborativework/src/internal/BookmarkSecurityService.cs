using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using com.ms.vjsharp.lang;
using System;

namespace com.quavanex.enovcollaborativeworkspace.@internal
{
/**
   * Security Checker for the Collaborative Webservices
   */
public partial class BookmarkSecurityService
{
/**
       * Check if th current user is authorized to create bookmarks in the
       * specified workspace
       *
       * @param iSession The current session
       * @param iFolder The specified folder where to create the bookmark
       * @return true or false
       */
public static bool  isAuthorizedToCreateBookmark(CATSession iSession,
    PortalUID iFolder)
{
    // Starts denied, so a null folder always returns false.
    bool accessAllowed = false;

    if (iFolder != null)
    {
        // security management
        CATSecurityToken ownerToken = CATSecurityToken.@get("Write Access");

        // retrieve user
        string currentUserId = "" + iSession.getUserID();
        CATIUser user = iSession.getPO().getUserFromLogin(currentUserId);

        // Change folder UID for mynetwork root
        PortalUID currentFolder = null;
        // The root-to-MyNetwork mapping mirrors BookmarkService, so the same folder that gets the
        // bookmark is the one checked.
        bool startsWithRoot = StringImpl.startsWith(iFolder.getID(), "root");
        if (startsWithRoot)
        {
            String myNetworkWID = LORDELORAccessFactory.getAccess(iSession)
                .getWIDFromTypeWorkspace("MyNetwork", currentUserId);
            if (myNetworkWID != null)
                currentFolder = PortalUIDServices.convertToUID(myNetworkWID);
            else
                currentFolder = PortalUIDTreeUtils.extractRealPUID(iFolder);
        }
        else
            currentFolder = PortalUIDTreeUtils.extractRealPUID(iFolder);

        // retrieve attributes
        ENOVMap attributesFolder = LORDELORAccessFactory.getAccess(iSession)
            .getAllFromWorkspace(currentFolder.ToString());

        // retrieve owner name
        String ownerName = LORDELORAccessFactory.getAccess(iSession)
            .getArgs(attributesFolder, "Workspace_OwnerID");

        // retrieve the acl of the workspace
        CATACL acl = getAcl(iSession, attributesFolder);

        // && binds tighter than ||, so a null ACL always denies, even the owner; otherwise either
        // write access or ownership allows.
        if (acl == null ||
            (!acl.isAuthorized(user, ownerToken)) &&
            (!StringImpl.equals(ownerName, currentUserId)))
            accessAllowed = false;
        else
            accessAllowed = true;
    }

    return accessAllowed;
}
}
}
