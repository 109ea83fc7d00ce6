namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// The administrator's content: the folders and documents that the declaration files allow
    /// to "Admin" (or to all), under the administrator's Network workspace.
    /// </summary>
    public partial class FolderCreationUtils {
        static FolderCreationUtils() {
            _trace = com.quavanex.catjsystem.CATTrace.getTrace("FolderCreationUtils");
        }

        /// <summary>
        /// Builds the administrator's content under his Network workspace, which is created as the
        /// root folder of the "network" category when there is none.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void createAdminContent(com.quavanex.catjsystem.CATSession iSession) {
            LORDELORAccess b = LORDELORAccessFactory.getAccess(iSession);
            string c = b.getWIDFromTypeWorkspace("Network", "Administrator");
            if ((object)c == null) {
                c = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + com.quavanex.enovcollaborativeworkspace.enovcwsutils.GUIDGenerator.generate(), "AdminWorkspace").ToString();
                b.CreateAdminFolder("Network", "Administrator", c, "" + FolderClassificationUtils.getInstance(iSession).declareCategory("network"));
            }
            this.scanDeclarationFiles(iSession, true, c);
        }

        /// <summary>
        /// Removes the administrator's content: what his Network workspace holds.
        /// </summary>
        public virtual void cleanAdminContent(com.quavanex.catjsystem.CATSession iSession) {
            try {
                LORDELORAccessFactory.getAccess(iSession).deleteContainAdministratorWS("Network");
            } catch (java.lang.Exception e) {
                _trace.println("cleanAdminContent: " + e.getMessage());
            }
        }

        /// <summary>
        /// A document of a declaration file: a link to the object uid in the folder parentId. An
        /// administrator's document is named by its key "Sys#catalog#Document.name", a user's
        /// by the catalog's text of "Document.name" (else the name).
        /// </summary>
        private void createdocument(com.quavanex.catjsystem.CATSession iSession, string catalogName, string name, string uid, string parentId, string type, bool isAdmin) {
            string a = null;
            string b = null;
            if (isAdmin) {
                a = "Sys#" + catalogName + "#Document." + name;
                b = "Administrator";
            } else {
                a = iSession.getMessageCatalog().getCatalog(catalogName).getProperty("Document." + name);
                if ((object)a == null) a = name;
                b = userId;
            }
            string c = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("Workspace", "default", "Reference#Document_ID#" + com.quavanex.enovcollaborativeworkspace.enovcwsutils.GUIDGenerator.generate(), type).ToString();
            LORDELORAccessFactory.getAccess(iSession).CreateDoc(c, a, uid, parentId, b, "NOCHECK-OUT", type);
        }
    }
}
