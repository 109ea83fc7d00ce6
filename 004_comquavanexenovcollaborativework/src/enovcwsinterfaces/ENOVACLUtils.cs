/*
 * Decides whether the session user may read a workspace or an element stored in one. Element IDs
 * are sorted by their prefix. Documents, references and bookmarks are first resolved to their
 * parent workspace ID through the access object from LORDELORAccessFactory. Each path that can
 * grant access ends in canReadWorkspace, which loads the workspace's attribute map and passes it
 * to the canUserReadWorkspace overload that takes the map.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    public partial class ENOVACLUtils {
        private static com.quavanex.catjsystem.CATTrace _trace;
        private static com.quavanex.catjsystem.CATSecurityToken _readAccess;
        private static com.quavanex.catjsystem.CATSecurityToken _writeAccess;
        /// <summary>
        /// Relationship with the current document by the current userId
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static bool canUserReadWorkspace(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iWorkspaceId) => canReadWorkspace(iSession, iWorkspaceId.toStringWithoutParameters());
        /// <summary>
        /// A null ID returns false without any database lookup. A parent lookup that finds no
        /// workspace therefore ends as a denial instead of an error.
        /// </summary>
        private static bool canReadWorkspace(com.quavanex.catjsystem.CATSession iSession, string iWKID) {
            bool a = false;
            if ((object)iWKID != null) {
                com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap b = LORDELORAccessFactory.getAccess(iSession).getAllFromWorkspace(iWKID);
                a = canUserReadWorkspace(iSession, b);
            }
            return a;
        }
        /// <summary>
        /// Relationship with a WKspace element by the current userId
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static bool canUserReadWorkspaceElement(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUid) {
            bool a = false;
            // The message is built only when tracing is on.
            if (_trace.isActivated()) _trace.println(new java.lang.StringBuffer().append("ENOVACLUtils.canUserReadWorkspaceElement?=").append(iUid).ToString());
            if (iUid != null) {
                string b = iUid.getID();
                // IDs beginning with "root" or "Workspace" are workspaces themselves, so they are
                // checked directly without a parent lookup.
                if (com.ms.vjsharp.lang.StringImpl.startsWith(b, "root") || com.ms.vjsharp.lang.StringImpl.startsWith(b, "Workspace")) {
                    a = canUserReadWorkspace(iSession, iUid);
                }
                else {
                    if (com.ms.vjsharp.lang.StringImpl.startsWith(b, "Document")) {
                        com.quavanex.PPRNBbase.uid.PortalUID c = com.quavanex.enovcollaborativeworkspace.enovcwsutils.PortalUIDTreeUtils.extractRealPUID(iUid);
                        // The parameterless getAccess uses the current session's access object,
                        // not the iSession passed in; only the final read check uses iSession.
                        string d = LORDELORAccessFactory.getAccess().getWSFatherIDWithDID(c.ToString());
                        a = canReadWorkspace(iSession, d);
                    }
                    else {
                        if (com.ms.vjsharp.lang.StringImpl.startsWith(b, "Reference") || com.ms.vjsharp.lang.StringImpl.startsWith(b, "Bookmark")) {
                            // The lookup key is rebuilt from the UID without its parameters. For a
                            // bookmark whose extension differs from its type, the Extension
                            // parameter is added back. If type and extension are equal, the key
                            // stays bare.
                            com.quavanex.PPRNBbase.uid.PortalUID e = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iUid.toStringWithoutParameters());
                            if (com.ms.vjsharp.lang.StringImpl.startsWith(b, "Bookmark") && !com.ms.vjsharp.lang.StringImpl.equals(iUid.getType(), iUid.getExtension())) {
                                e.addParameter("Extension", iUid.getExtension());
                            }
                            string f = LORDELORAccessFactory.getAccess().getWSFatherIDWithDID(e.ToString());
                            if (_trace.isActivated()) _trace.println(new java.lang.StringBuffer().append("ENOVACLUtils.canUserReadWorkspaceElement?fatherWorkspaceId=").append(f).ToString());
                            a = canReadWorkspace(iSession, f);
                        }
                    }
                }
            }
            // An ID with any other prefix, or a null UID, is left at false.
            return a;
        }
        public ENOVACLUtils() {
        }
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
