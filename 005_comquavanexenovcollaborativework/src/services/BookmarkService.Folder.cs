using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.catjsystem;
using com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl;
using com.quavanex.PPRNBregistry.services.naming;
using System;

namespace com.quavanex.enovcollaborativeworkspace.services
{
/// <summary>
/// Where bookmarks go and how they are named.
/// </summary>
public partial class BookmarkService
{
/// <summary>
/// The session's current folder (the workspace set as current, "SetAsCurrentNode"), else the
/// user's root workspace.
/// </summary>
private static PortalUID getCurrentFolder(CATSession iSession)
{
    PortalUID current = iSession.getProperty("SetAsCurrentNode") as PortalUID;
    if (current != null)
        return current;
    return PortalUIDServices.convertToUID(ENOVWorkspaceTreeModel.getUserRoot(iSession));
}

/// <summary>
/// The name of the object: its Nickname, else the name its adapter's name model gives, else its
/// id; at most iMaxLength characters.
/// </summary>
private static String getObjectName(CATSession iSession, PortalUID iUID, int iMaxLength)
{
    String name = iUID.getParameter("Nickname");
    if (name == null || name.Length == 0)
    {
        LORDELORObjectNameModelIF model = LORDELORObjectNameServices.getObjectNameModel(iSession, iUID.getAdapter());
        if (model != null)
            name = model.getObjectName(iSession, iUID);
    }
    if (name == null || name.Length == 0)
        name = iUID.getID();
    return (name.Length > iMaxLength) ? name.Substring(0, iMaxLength) : name;
}
}
}
