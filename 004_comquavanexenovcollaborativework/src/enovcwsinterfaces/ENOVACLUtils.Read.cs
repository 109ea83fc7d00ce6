/*
 * Checks whether the session's user may read a workspace record. The owner may always read it;
 * anyone else needs read or write access in the ACL decoded from the record.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// Whether the session's user may read a workspace record: he owns it, or its ACL gives him
    /// read or write access.
    /// </summary>
    public partial class ENOVACLUtils {
        /// <summary>
        /// Runs once before the first check, so the trace and both tokens are shared by every call.
        /// </summary>
        static ENOVACLUtils() {
            _trace = com.quavanex.catjsystem.CATTrace.getTrace("ENOVACLUtils");
            _readAccess = com.quavanex.catjsystem.CATSecurityToken.@get("Read Access");
            _writeAccess = com.quavanex.catjsystem.CATSecurityToken.@get("Write Access");
        }

        /// <summary>
        /// False for an empty record (no such workspace).
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static bool canUserReadWorkspace(com.quavanex.catjsystem.CATSession iSession, com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap iWorkspace) {
            // A null or empty record answers false before the database access is fetched.
            if (iWorkspace == null || iWorkspace.isEmpty()) return false;
            LORDELORAccess access = LORDELORAccessFactory.getAccess(iSession);
            // The user id is turned into text so it can be compared with the owner field and then
            // used as the login.
            string user = "" + iSession.getUserID();
            if (com.ms.vjsharp.lang.StringImpl.equals(user, access.getArgs(iWorkspace, "Workspace_OwnerID"))) return true;
            com.quavanex.catjsystem.CATACL acl = new com.quavanex.catjsystem.CATACL();
            try {
                // If decoding throws an IOException, the stack goes to the trace and the check
                // goes on with the ACL as it was constructed.
                acl.unstream(new com.quavanex.enovcollaborativeworkspace.enovcwsutils.ENOVBLOBUtil(_trace.isActivated()).Decode_in_FileInputStream1Time(access.getArgs(iWorkspace, "Workspace_ACL")));
            } catch (java.io.IOException e) {
                _trace.printStackTrace(e);
            }
            com.quavanex.catjsystem.catjsypo.CATIUser sid = iSession.getPO().getUserFromLogin(user);
            // Write access also counts as read.
            bool result = acl.isAuthorized(sid, _readAccess) || acl.isAuthorized(sid, _writeAccess);
            if (_trace.isActivated()) _trace.println("ENOVACLUtils.canUserReadWorkspace " + user + "=" + result);
            return result;
        }
    }
}
