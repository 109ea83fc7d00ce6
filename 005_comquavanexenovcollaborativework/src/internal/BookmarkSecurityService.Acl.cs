using com.quavanex.catjsystem;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using com.quavanex.enovfederationaccess.enovfedeutils;
using System;

namespace com.quavanex.enovcollaborativeworkspace.@internal
{
public partial class BookmarkSecurityService
{
/// <summary>
/// The ACL of the workspace record (an empty one when it has none); null for no workspace.
/// </summary>
private static CATACL getAcl(CATSession iSession, ENOVMap iWorkspace)
{
    if (iWorkspace == null || iWorkspace.isEmpty())
        return null;
    CATACL acl = new CATACL();
    try
    {
        acl.unstream(new ENOVBLOBUtil(false).Decode_in_FileInputStream1Time(LORDELORAccessFactory.getAccess(iSession).getArgs(iWorkspace, "Workspace_ACL")));
    }
    catch (java.io.IOException e)
    {
        CATTrace.getTrace("BookmarkSecurityService").printStackTrace(e);
    }
    return acl;
}
}
}
