using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.exception;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// The workspace queries of both flavours (JDBCCalls, OracleJDBCCalls), on the connection of
    /// the flavour (store). A workspace is a WORKSPACE row;
    /// WSHIERAR links it to its father ("null" for a workspace at the top); CONTAIN links a
    /// DOCUMENT row to each workspace holding it, DOCMETA gives it metadata. The ROOT of a
    /// workspace is the root number of its folder category (FolderClassificationUtils).
    /// </summary>
    public abstract class WorkspaceCalls {
        // The names that getArgs takes; each reads the record's field "RichAtt:" + name.
        private static readonly string[] NAMES = { "Workspace_ID", "Workspace_Name", "Workspace_OwnerID", "Workspace_CreateDate", "Workspace_ACL", "Workspace_URL", "Workspace_IconPath", "Workspace_Lock", "Workspace_IsExposed", "Workspace_Root", "Workspace_ShortDesc", "Workspace_LongDesc", "Workspace_FatherID", "Workspace_ChildID", "Document_ID", "Document_Check", "Document_Path", "Document_Name", "Document_CreatorID", "Document_CreateDate", "Document_Blob", "Document_Icon", "Document_MimeType", "Document_Size", "Document_Meta" };
        private static readonly string[] WORKSPACE_FIELDS = { "RichAtt:Workspace_ID", "RichAtt:Workspace_Name", "RichAtt:Workspace_OwnerID", "RichAtt:Workspace_CreateDate", "RichAtt:Workspace_ACL", "RichAtt:Workspace_URL", "RichAtt:Workspace_IconPath", "RichAtt:Workspace_Root", "RichAtt:Workspace_ShortDesc", "RichAtt:Workspace_LongDesc" };
        private static readonly string[] CHILD_FIELDS = { "RichAtt:Workspace_ChildID", "RichAtt:Workspace_Name", "RichAtt:Workspace_OwnerID", "RichAtt:Workspace_CreateDate", "RichAtt:Workspace_ACL", "RichAtt:Workspace_URL", "RichAtt:Workspace_IconPath", "RichAtt:Workspace_Root" };
        private static readonly string[] DOCUMENT_FIELDS = { "RichAtt:Document_ID", "RichAtt:Document_Check", "RichAtt:Document_Path", "RichAtt:Document_Name", "RichAtt:Document_CreatorID", "RichAtt:Document_CreateDate", "RichAtt:Document_Icon", "RichAtt:Document_MimeType", "RichAtt:Document_Size" };
        private static readonly string[] CONTAINED_FIELDS = { "RichAtt:Workspace_ID", "RichAtt:Document_ID", "RichAtt:Document_Check", "RichAtt:Document_Path", "RichAtt:Document_Name", "RichAtt:Document_CreatorID", "RichAtt:Document_CreateDate", "RichAtt:Document_MimeType", "RichAtt:Document_Size" };

        /// <summary>
        /// The record fields of the names getArgs takes.
        /// </summary>
        internal static java.util.Hashtable newEquivalence() {
            java.util.Hashtable equivalence = new java.util.Hashtable();
            for (int i = 0; i < NAMES.Length; i++) equivalence.put(NAMES[i], "RichAtt:" + NAMES[i]);
            return equivalence;
        }

        /// <summary>
        /// The flavour's connection.
        /// </summary>
        protected abstract com.quavanex.enovfederationaccess.enovfdasoap.IFavoritesPersistency store();

        protected abstract CATTrace trace();

        private LORDELORAccess self() => (LORDELORAccess)this;

        private static ENOVCondition equal(string name, object value) => new ENOVCondition(name, "=", value);

        /// <summary>
        /// The field of the first record found, or null when none.
        /// </summary>
        private static string first(ENOVContainer found, string field) {
            ENOVMap record = (ENOVMap)found.elementAt(0);
            return (record != null) ? (string)record.@get(field) : null;
        }

        /// <summary>
        /// The workspace's record; an empty record when there is no such workspace.
        /// </summary>
        public virtual ENOVMap getAllFromWorkspace(string WID) {
            ENOVMap record = (ENOVMap)store().genericGet("WORKSPACE", new ENOVCondition[] { equal("RichAtt:Workspace_ID", WID) }, WORKSPACE_FIELDS).elementAt(0);
            return (record != null) ? record : new ENOVMap();
        }

        public virtual ENOVContainer getAllFromDocument(string DID) => store().genericGet("DOCUMENT", new ENOVCondition[] { equal("RichAtt:Document_ID", DID) }, DOCUMENT_FIELDS);

        /// <summary>
        /// The workspace of the owner whose ROOT is the root number of the folder category
        /// FolderType (e.g. "Network", "MyNetwork"); null when there is none.
        /// </summary>
        public virtual string getWIDFromTypeWorkspace(string FolderType, string OwnerID) {
            int root = FolderClassificationUtils.getInstance(CATSession.getCurrentSession()).getRootForCategory(FolderType);
            if (root < 0) return null;
            return first(store().genericGet("WORKSPACE", new ENOVCondition[] { equal("RichAtt:Workspace_Root", "" + root), equal("RichAtt:Workspace_OwnerID", OwnerID) }, new string[] { "RichAtt:Workspace_ID" }), "RichAtt:Workspace_ID");
        }

        /// <summary>
        /// The father of the workspace ("null" for a workspace at the top), the same for every
        /// user; null when the workspace has none.
        /// </summary>
        public virtual string getWS_FatherFromWS_Child(string WSID, string UserID) => first(store().genericGet("WSHIERAR", new ENOVCondition[] { equal("RichAtt:Workspace_ChildID", WSID) }, new string[] { "RichAtt:Workspace_FatherID" }), "RichAtt:Workspace_FatherID");

        /// <summary>
        /// A workspace that contains the document; null when none does.
        /// </summary>
        public virtual string getWSFatherIDWithDID(string DID) => first(store().genericGet("CONTAIN", new ENOVCondition[] { equal("RichAtt:Document_ID", DID) }, new string[] { "RichAtt:Workspace_ID" }), "RichAtt:Workspace_ID");

        /// <summary>
        /// Creates the workspace WID under WIDFather (null: at the top) and answers WID.
        /// </summary>
        public virtual string CreateWSChildWithWID(string WName, string WOwnerID, CATACL acl, string WIDFather, string WID, string root) {
            if (trace().isActivated()) trace().println("Called CreateWSChildWithWID(" + WName + "," + WOwnerID + "," + WIDFather + "," + WID + "," + root + ")");
            store().genericAdd("WORKSPACE", newWorkspace(WName, WOwnerID, acl, WID, root));
            java.util.Hashtable link = new java.util.Hashtable();
            link.put("RichAtt:Workspace_FatherID", ((object)WIDFather != null) ? WIDFather : "null");
            link.put("RichAtt:Workspace_ChildID", WID);
            store().genericAdd("WSHIERAR", link);
            return WID;
        }

        /// <summary>
        /// Creates the root folder WID of the folders numbered root: a workspace with no father.
        /// </summary>
        public virtual void CreateAdminFolder(string WName, string WOwnerID, string WID, string root) {
            if (trace().isActivated()) trace().println("Called CreateAdminFolder(" + WName + "," + WOwnerID + "," + WID + "," + root + ")");
            store().genericAdd("WORKSPACE", newWorkspace(WName, WOwnerID, null, WID, root));
        }

        private java.util.Hashtable newWorkspace(string WName, string WOwnerID, CATACL acl, string WID, string root) {
            java.util.Hashtable workspace = new java.util.Hashtable();
            workspace.put("RichAtt:Workspace_ID", WID);
            workspace.put("RichAtt:Workspace_Name", WName);
            workspace.put("RichAtt:Workspace_OwnerID", WOwnerID);
            workspace.put("RichAtt:Workspace_CreateDate", new java.util.Date());
            if ((object)root != null) workspace.put("RichAtt:Workspace_Root", root);
            if (acl != null) workspace.put("RichAtt:Workspace_ACL", streamACL(acl));
            return workspace;
        }

        /// <summary>
        /// Creates the document DOCID in the workspace WSID; a size below 0 is unknown. Answers
        /// DOCID.
        /// </summary>
        public virtual string CreateDoc(string DOCID, string DocName, string DocPath, string WSID, string WOwnerId, string DCheck, string mimetype, long iSize, string[] metadata) {
            if (trace().isActivated()) trace().println("Called CreateDoc(" + DOCID + "," + DocName + "," + DocPath + "," + WSID + ")");
            java.util.Hashtable document = new java.util.Hashtable();
            document.put("RichAtt:Document_ID", DOCID);
            document.put("RichAtt:Document_Name", DocName);
            document.put("RichAtt:Document_CreatorID", WOwnerId);
            document.put("RichAtt:Document_CreateDate", new java.util.Date());
            if ((object)DocPath != null) document.put("RichAtt:Document_Path", DocPath);
            if ((object)DCheck != null) document.put("RichAtt:Document_Check", DCheck);
            if ((object)mimetype != null) document.put("RichAtt:Document_MimeType", mimetype);
            if (iSize >= 0) document.put("RichAtt:Document_Size", "" + iSize);
            store().genericAdd("DOCUMENT", document);
            java.util.Hashtable contain = new java.util.Hashtable();
            contain.put("RichAtt:Document_ID", DOCID);
            contain.put("RichAtt:Workspace_ID", WSID);
            store().genericAdd("CONTAIN", contain);
            if (metadata != null) {
                for (int i = 0; i < metadata.Length; i++) {
                    if ((object)metadata[i] == null) continue;
                    java.util.Hashtable meta = new java.util.Hashtable();
                    meta.put("RichAtt:Document_ID", DOCID);
                    meta.put("RichAtt:Document_Meta", metadata[i]);
                    store().genericAdd("DOCMETA", meta);
                }
            }
            return DOCID;
        }

        public virtual void UpdateWSName(string WSID, string WName) {
            java.util.Hashtable input = new java.util.Hashtable();
            input.put("RichAtt:Workspace_Name", WName);
            store().genericUpdate("WORKSPACE", input, new ENOVCondition[] { equal("RichAtt:Workspace_ID", WSID) });
        }

        public virtual void UpdateWSACL(string WSID, CATACL acl) {
            java.util.Hashtable input = new java.util.Hashtable();
            input.put("RichAtt:Workspace_ACL", streamACL(acl));
            store().genericUpdate("WORKSPACE", input, new ENOVCondition[] { equal("RichAtt:Workspace_ID", WSID) });
        }

        /// <summary>
        /// The ACL's stream form, kept Base64-encoded in the ACL column.
        /// </summary>
        private sbyte[] streamACL(CATACL acl) {
            java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
            try {
                acl.stream(bytes);
            } catch (java.io.IOException e) {
                trace().printStackTrace(e);
            }
            return bytes.toByteArray();
        }

        /// <summary>
        /// The ACL of the column's Base64 text; an empty ACL when there is none.
        /// </summary>
        private CATACL readACL(string text) {
            CATACL acl = new CATACL();
            if ((object)text != null && com.ms.vjsharp.lang.StringImpl.length(text) > 0) {
                try {
                    acl.unstream(new java.io.ByteArrayInputStream(CATBase64Utils.decode(text)));
                } catch (java.io.IOException e) {
                    trace().printStackTrace(e);
                }
            }
            return acl;
        }

        /// <summary>
        /// Deletes the workspace with its documents, when no other workspace holds them; a
        /// workspace that does not exist is a WkAccessException.
        /// </summary>
        public virtual void deleteWS(string WSID) {
            if (trace().isActivated()) trace().println("Called deleteWS(" + WSID + ")");
            if (getAllFromWorkspace(WSID).isEmpty()) throw new WkAccessException(null, "LORDELORAccess", "WorkspaceNotFound");
            ENOVContainer docs = getDocsFromWSID(WSID);
            for (int i = 0; i < docs.size(); i++) deleteDocument(self().getArgs((ENOVMap)docs.elementAt(i), "Document_ID"), WSID);
            store().genericDelete("WSHIERAR", new ENOVCondition[] { equal("RichAtt:Workspace_ChildID", WSID) });
            store().genericDelete("WORKSPACE", new ENOVCondition[] { equal("RichAtt:Workspace_ID", WSID) });
        }

        /// <summary>
        /// Deletes the content of the workspace: its child workspaces with all theirs, and its
        /// documents. A null id names no workspace (it would name those at the top).
        /// </summary>
        public virtual void deleteContainWS(string WID) {
            if (trace().isActivated()) trace().println("Called deleteContainWS(" + WID + ")");
            if ((object)WID == null) return;
            ENOVContainer children = getAllWSChild(WID);
            for (int i = 0; i < children.size(); i++) self().deleteAllChildren(self().getArgs((ENOVMap)children.elementAt(i), "Workspace_ChildID"));
            ENOVContainer docs = getDocsFromWSID(WID);
            for (int i = 0; i < docs.size(); i++) deleteDocument(self().getArgs((ENOVMap)docs.elementAt(i), "Document_ID"), WID);
        }

        /// <summary>
        /// Takes the document out of the workspace; a document that no workspace holds any more
        /// is deleted, with the content it stands for when that is a document of its own that no
        /// workspace holds (an uploaded document's, whose id its path names).
        /// </summary>
        public virtual void deleteDocument(string DID, string WSID) {
            if (trace().isActivated()) trace().println("Called deleteDocument(" + DID + "," + WSID + ")");
            store().genericDelete("CONTAIN", new ENOVCondition[] { equal("RichAtt:Document_ID", DID), equal("RichAtt:Workspace_ID", WSID) });
            if ((object)getWSFatherIDWithDID(DID) == null) {
                ENOVContainer document = getAllFromDocument(DID);
                string content = (document.size() > 0) ? self().getArgs((ENOVMap)document.elementAt(0), "Document_Path") : null;
                if (content != null && content.IndexOf('?') > 0) content = content.Substring(0, content.IndexOf('?'));
                store().genericDelete("DOCMETA", new ENOVCondition[] { equal("RichAtt:Document_ID", DID) });
                store().genericDelete("DOCUMENT", new ENOVCondition[] { equal("RichAtt:Document_ID", DID) });
                if (content != null && content != DID && getAllFromDocument(content).size() > 0) deleteDocument(content, WSID);
            }
        }

        /// <summary>
        /// The child workspaces ("null": those at the top), their id under "Workspace_ChildID".
        /// </summary>
        public virtual ENOVContainer getAllWSChild(string WID) => store().genericGet("WSCHILDF", new ENOVCondition[] { equal("RichAtt:Workspace_FatherID", WID) }, CHILD_FIELDS);

        public virtual ENOVContainer getDocsFromWSID(string WSID) => store().genericGet("DOCF", new ENOVCondition[] { equal("RichAtt:Workspace_ID", WSID) }, CONTAINED_FIELDS);

        public virtual ENOVContainer getDocsFromWSID(string WSID, string CreatorID) => store().genericGet("DOCF", new ENOVCondition[] { equal("RichAtt:Workspace_ID", WSID), equal("RichAtt:Document_CreatorID", CreatorID) }, CONTAINED_FIELDS);

        /// <summary>
        /// The workspaces whose ROOT is this root number.
        /// </summary>
        public virtual ENOVContainer getAllWorkspaceRoot(string root) => store().genericGet("WORKSPACE", new ENOVCondition[] { equal("RichAtt:Workspace_Root", root) }, WORKSPACE_FIELDS);

        /// <summary>
        /// The workspaces the user owns or may read ("Read Access" in their ACL).
        /// </summary>
        protected ENOVContainer GetAuthorizedWS(ENOVContainer workspaces, CATIUser sid) {
            ENOVContainer result = new ENOVContainer();
            CATSecurityToken readAccess = CATSecurityToken.get("Read Access");
            for (int i = 0; i < workspaces.size(); i++) {
                ENOVMap workspace = (ENOVMap)workspaces.elementAt(i);
                bool owner = sid != null && com.ms.vjsharp.lang.StringImpl.equals(sid.getLogin(), self().getArgs(workspace, "Workspace_OwnerID"));
                if (owner || readACL(self().getArgs(workspace, "Workspace_ACL")).isAuthorized(sid, readAccess)) result.addElement(workspace);
            }
            return result;
        }

        /// <summary>
        /// Adds the descendants of the workspace, each after its own descendants.
        /// </summary>
        protected void getAllChildrenRec(string WID, java.util.Vector result) {
            ENOVContainer children = getAllWSChild(WID);
            for (int i = 0; i < children.size(); i++) {
                string child = self().getArgs((ENOVMap)children.elementAt(i), "Workspace_ChildID");
                getAllChildrenRec(child, result);
                result.addElement(child);
            }
        }
    }
}
