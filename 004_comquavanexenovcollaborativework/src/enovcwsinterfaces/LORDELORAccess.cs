/*
 * Declares the operations on the workspace tables: creating, reading, renaming, re-securing and
 * deleting workspaces, their father links and the documents they hold. Callers get the session's
 * implementation from LORDELORAccessFactory.getAccess and read fields of the returned ENOVMap
 * records through getArgs.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.enovfederationaccess.enovfedeutils;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces
{
    /// <summary>
    /// The workspace database: workspaces (folders) in a hierarchy, the documents they contain,
    /// and their ACLs. Records are ENOVMap, read with getArgs(record, "Workspace_Name") and the
    /// like. One implementation a database flavour (JDBCCalls: DB2, OracleJDBCCalls: Oracle),
    /// given by LORDELORAccessFactory.
    /// </summary>
    [JavaInterface]
    public interface LORDELORAccess
    {
        bool testConnection();
        [JavaThrownExceptions("1;java/sql/SQLException;")]
        void createTableandViews();
        [JavaThrownExceptions("1;java/lang/Exception;")]
        void CreateContentAdmin();
        System.String CreateDoc(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype);
        System.String CreateDoc(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype, long iSize);
        /// <summary>
        /// In WorkspaceCalls a size below 0 is not stored, and null metadata entries are skipped;
        /// each other entry becomes a DOCMETA row.
        /// </summary>
        System.String CreateDoc(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype, long iSize, System.String[] metadata);
        /// <summary>
        /// WID is chosen by the caller and returned unchanged. A null WIDFather is stored as the
        /// text "null", the marker for a workspace at the top.
        /// </summary>
        System.String CreateWSChildWithWID(System.String WName, System.String WOwnerID, CATACL acl, System.String WIDFather, System.String WID, System.String root);
        /// <summary>
        /// Adds only the WORKSPACE row, with no ACL and no father link.
        /// </summary>
        void CreateAdminFolder(System.String WName, System.String WOwnerID, System.String WID, System.String root);
        System.String getWNameFromWID(System.String WID);
        ENOVMap getAllFromWorkspace(System.String WID);
        ENOVContainer getAllFromDocument(System.String DID);
        /// <summary>
        /// Null when the category has no root number or the owner has no workspace with that root.
        /// </summary>
        System.String getWIDFromTypeWorkspace(System.String FolderType, System.String OwnerID);
        System.String getWS_FatherFromWS_Child(System.String WSID, System.String UserID);
        System.String getWSFatherIDWithDID(System.String DID);
        ENOVContainer getAllWSChild(System.String WID);
        ENOVContainer getDocsFromWSID(System.String WSID);
        ENOVContainer getDocsFromWSID(System.String WSID, System.String CreatorID);
        ENOVContainer getAllWorkspaceRoot(System.String root);
        ENOVContainer GetAllWSAuthorized(CATIUser sid);
        java.util.Vector getAllChildren(System.String WID);
        /// <summary>
        /// Takes a name such as "Workspace_Name"; WorkspaceCalls.newEquivalence maps each name to
        /// the record field "RichAtt:" plus the name.
        /// </summary>
        System.String getArgs(ENOVMap hash, System.String arg);
        void UpdateWSName(System.String WSID, System.String WName);
        void UpdateWSACL(System.String WSID, CATACL acl);
        [JavaThrownExceptions("1;com/quavanex/enovcollaborativeworkspace/exception/WkAccessException;")]
        void deleteWS(System.String WSID);
        void deleteAllChildren(System.String WSID);
        /// <summary>
        /// The workspace itself stays; a null id does nothing.
        /// </summary>
        void deleteContainWS(System.String WID);
        [JavaThrownExceptions("1;java/lang/Exception;")]
        void deleteContainDefaultUserWS(System.String FolderType);
        [JavaThrownExceptions("1;java/lang/Exception;")]
        void deleteContainAdministratorWS(System.String FolderType);
        /// <summary>
        /// Removes the CONTAIN link first; the document row and its metadata go only once no
        /// workspace holds the document.
        /// </summary>
        void deleteDocument(System.String DID, System.String WSID);
    }
}
