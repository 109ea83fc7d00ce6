/*
 * Builds a folder tree under a given root workspace from XML declaration files with the
 * .XMLFolderIndex suffix, found under resources/command in the install path. The part of each file
 * name before its first dot names the message catalog used for folder labels. Folder and Document
 * elements are walked recursively. Folders become child workspaces created through the access
 * object from LORDELORAccessFactory, with their category and types registered in
 * FolderClassificationUtils to pick the root number stored on the folder. Documents are passed to
 * createdocument. In user mode, folders are owned by the userId given at construction; in admin
 * mode they belong to Administrator.
 */
using System;
using System.ComponentModel;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// For a particular user, create automatically the private workspace content. 
    /// This class handles the specificities of the V5 default root workspace structure.
    /// </summary>
    public partial class FolderCreationUtils {
        private static com.quavanex.catjsystem.CATTrace _trace;
        /// <summary>
        /// Left null by the default constructor, in which case createUserContent does nothing.
        /// </summary>
        private string userId;
        public FolderCreationUtils() {
            this.userId = null;
        }
        public FolderCreationUtils(string userId) {
            this.userId = null;
            this.userId = userId;
        }
        public virtual void createUserContent(com.quavanex.catjsystem.CATSession iSession, string rootId) {
            // Nothing is created without a user or a root, or for "Administrator". This entry
            // point always runs the user mode (isAdmin false).
            if ((object)userId == null || (object)rootId == null || com.ms.vjsharp.lang.StringImpl.equals(userId, "Administrator")) return;
            this.scanDeclarationFiles(iSession, false, rootId);
        }
        private void processFolderContent(com.quavanex.catjsystem.CATSession iSession, com.quavanex.catjsystem.CATXMLNode currentnode, string currentnodeId, string catalogName, bool isAdmin) {
            java.util.Enumeration a = currentnode.getChildren();
            while (a.hasMoreElements()) {
                com.quavanex.catjsystem.CATXMLNode b = (com.quavanex.catjsystem.CATXMLNode)a.nextElement();
                if (b.tagIs("Folder")) {
                    string c = b.getAttr("Name", null);
                    if ((object)c == null) {
                        continue;
                    }
                    string d = b.getAttr("Authorized", null);
                    // A missing Authorized attribute builds the folder in both modes. "User"
                    // builds it only in user mode and "Admin" only in admin mode; any other value
                    // skips it in both. A skipped folder also skips its whole subtree, as does a
                    // folder without a Name.
                    if (!isAdmin && (object)d != null && !com.ms.vjsharp.lang.StringImpl.equals("User", d) || isAdmin && (object)d != null && !com.ms.vjsharp.lang.StringImpl.equals("Admin", d)) {
                        continue;
                    }
                    string e = b.getAttr("TypesContainer", null);
                    string[] f = this.parseTypes(e);
                    string g = b.getAttr("Category", null);
                    string h = null;
                    if (isAdmin) h = this.createAdminFolder(iSession, currentnodeId, catalogName, c, g, f); else h = this.createUserFolder(iSession, currentnodeId, catalogName, c, g, f);
                    // Child elements are processed with the new folder's ID as their parent, so
                    // the XML nesting becomes the workspace nesting.
                    if ((object)h != null) this.processFolderContent(iSession, b, h, catalogName, isAdmin);
                }
                // A document is created only when it has Name, UID and Type; if any of them is
                // missing, the document is silently skipped.
                if (b.tagIs("Document")) {
                    string i = b.getAttr("Name", null);
                    if ((object)i == null) {
                        continue;
                    }
                    string j = b.getAttr("UID", null);
                    if ((object)j == null) {
                        continue;
                    }
                    string k = b.getAttr("Type", null);
                    if ((object)k == null) {
                        continue;
                    }
                    this.createdocument(iSession, catalogName, i, j, currentnodeId, k, isAdmin);
                }
            }
        }
        private void scanDeclarationFiles(com.quavanex.catjsystem.CATSession iSession, bool isAdmin, string rootId) {
            _trace.println("FolderCreationUtils.init()");
            com.quavanex.catjsystem.CATMessageCatalog a = iSession.getMessageCatalog();
            string b = iSession.getEnv().getValue("CATInstallPath", null);
            // Without CATInstallPath, the method logs the problem and returns, so no folders are
            // created.
            if ((object)b == null) {
                _trace.println("Error: INSTALLPATH is null. Could not initialize service.");
                return;
            }
            java.io.File[] c = com.quavanex.catjsystem.CATUtilities.searchFiles(b, "resources/command", ".XMLFolderIndex");
            for (int d = 0; d < c.Length; d++) {
                string e = c[d].getName();
                // The dot is searched for by its character code 46. For example,
                // "Fav.XMLFolderIndex" gives the catalog name "Fav". A name starting with a dot is
                // kept whole, because the index must be above 0.
                int f = com.ms.vjsharp.lang.StringImpl.indexOf(e, 46);
                if (f > 0) e = com.ms.vjsharp.lang.StringImpl.substring(e, 0, f);
                com.quavanex.catjsystem.CATXMLNode g = com.quavanex.catjsystem.CATXMLNode.createNode(c[d]);
                this.processFolderContent(iSession, g, rootId, e, isAdmin);
            }
        }
        private string createAdminFolder(com.quavanex.catjsystem.CATSession iSession, string parentWSId, string catalogName, string name, string category, string[] types) {
            string a = null;
            // If a category is given and Administrator already has a workspace of that type, its
            // ID is returned and nothing is created. Subfolders then go under the existing
            // workspace.
            if ((object)category != null) a = LORDELORAccessFactory.getAccess(iSession).getWIDFromTypeWorkspace(category, "Administrator");
            string b = "AdminWorkspace";
            // Admin folders are stored under the name "Sys#<catalog>#Folder.<name>" instead of a
            // translated label.
            string c = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Sys#").append(catalogName).ToString()).append("#Folder.").ToString()).append(name).ToString();
            if ((object)a == null) {
                _trace.println("Generation contenu network");
                string d = com.quavanex.enovcollaborativeworkspace.enovcwsutils.GUIDGenerator.generate();
                com.quavanex.PPRNBbase.uid.PortalUID e = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("Workspace", "default", new java.lang.StringBuffer().append("Workspace#Workspace_ID#").append(d).ToString(), b);
                // The root starts as the category's root, or admindefault's when there is no
                // category. With types and no category, it resets to -1, so the first new type
                // gets a fresh root and each later new type takes the previous result. Example:
                // types "a,b" with both unmapped gives a=9 and b=9. The folder stores the root of
                // the last type.
                int f = FolderClassificationUtils.getInstance(iSession).declareCategory((object)category == null ? "admindefault" : category);
                int g;
                if (types != null) {
                    if ((object)category == null) f = -1;
                    for (g = 0; g < types.Length; g++) if ((object)types[g] != null) f = FolderClassificationUtils.getInstance(iSession).declareType(types[g], f);
                }
                string h = e.ToString();
                com.quavanex.catjsystem.CATACL i = new com.quavanex.catjsystem.CATACL();
                // Appending the int to an empty buffer turns the root number into the string the
                // access layer expects.
                LORDELORAccessFactory.getAccess(iSession).CreateWSChildWithWID(c, "Administrator", i, parentWSId, h, new java.lang.StringBuffer().append("").append(f).ToString());
                return h;
            }
            return a;
        }
        private string createUserFolder(com.quavanex.catjsystem.CATSession iSession, string parentWSId, string catalogName, string name, string category, string[] types) {
            string a = "Workspace";
            // The label is the catalog's "Folder.<name>" property; if that property is absent, the
            // raw XML name is used.
            string b = iSession.getMessageCatalog().getCatalog(catalogName).getProperty(new java.lang.StringBuffer().append("Folder.").append(name).ToString());
            if ((object)b == null) b = name;
            // The same root selection as for admin folders, with userdefault as the fallback
            // category. A new workspace with a new GUID-based ID is always created here.
            int c = FolderClassificationUtils.getInstance(iSession).declareCategory((object)category == null ? "userdefault" : category);
            int d;
            if (types != null) {
                if ((object)category == null) c = -1;
                for (d = 0; d < types.Length; d++) if ((object)types[d] != null) c = FolderClassificationUtils.getInstance(iSession).declareType(types[d], c);
            }
            com.quavanex.catjsystem.CATACL e = new com.quavanex.catjsystem.CATACL();
            string f = com.quavanex.enovcollaborativeworkspace.enovcwsutils.GUIDGenerator.generate();
            com.quavanex.PPRNBbase.uid.PortalUID g = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("Workspace", "default", new java.lang.StringBuffer().append("Workspace#Workspace_ID#").append(f).ToString(), a);
            LORDELORAccessFactory.getAccess(iSession).CreateWSChildWithWID(b, userId, e, parentWSId, g.ToString(), new java.lang.StringBuffer().append("").append(c).ToString());
            return g.ToString();
        }
        private string[] parseTypes(string types) {
            // A missing TypesContainer gives null, which skips type registration. The tokenizer
            // drops empty entries, so "a,,b" gives two types, but spaces are kept, so "a, b"
            // yields " b".
            if ((object)types == null) return null;
            java.util.StringTokenizer a = new java.util.StringTokenizer(types, ",");
            string[] c = new string[a.countTokens()];
            int d = 0;
            while (a.hasMoreTokens()) c[d++] = a.nextToken();
            return c;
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
