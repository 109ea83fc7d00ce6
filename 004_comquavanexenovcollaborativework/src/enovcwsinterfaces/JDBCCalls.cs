using System;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// Implement the LORDELORAccess interface with the database queries for ENOV Access
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/enovcollaborativeworkspace/enovcwsinterfaces/LORDELORAccess;")]
    public partial class JDBCCalls : LORDELORAccess {
        /// <summary>
        /// Generic database access. The debug flag only mirrors whether tracing was active when the
        /// object was built.
        /// </summary>
        private java.lang.Boolean debug;
        private static com.quavanex.catjsystem.CATTrace _trace;
        private com.quavanex.enovfederationaccess.enovfdasoap.dbConnect sag;
        private static java.util.Hashtable Equivalence;
        /// <summary>
        /// Constructor
        /// </summary>
        [Obsolete]
        public JDBCCalls(bool _debug, com.quavanex.catjsystem.CATSession iSession) : this(iSession) {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public JDBCCalls(com.quavanex.catjsystem.CATSession iSession) {
            debug = new java.lang.Boolean(false);
            if (_trace.isActivated()) debug = new java.lang.Boolean(true);
            sag = new com.quavanex.enovfederationaccess.enovfdasoap.dbConnect();
        }
        /// <summary>
        /// Test connection.
        /// </summary>
        public virtual bool testConnection(string DbUserId, string DbPasswd, string DbName) {
            // The credentials are not used. The result is the same as the no-argument test.
            com.quavanex.enovfederationaccess.enovfdasoap.dbConnect a = new com.quavanex.enovfederationaccess.enovfdasoap.dbConnect();
            return a.connection();
        }

        /// <summary>
        /// Test connection.
        /// </summary>
        public virtual bool testConnection() {
            com.quavanex.enovfederationaccess.enovfdasoap.dbConnect a = new com.quavanex.enovfederationaccess.enovfdasoap.dbConnect();
            return a.connection();
        }

        /// <summary>
        /// Create the tables and views
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/sql/SQLException;")]
        public virtual void createTableandViews() {
            // A failure while creating the tables or views is ignored, so a schema that already
            // exists does not stop startup.
            try {
                sag.createTableWS();
                sag.createViewWS();
            } catch (java.sql.SQLException) {
            }
        }
        /// <summary>
        /// Create the administrator content
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void CreateContentAdmin() {
            if (_trace.isActivated()) _trace.println("CreateContentAdmin");
            FolderCreationUtils a = new FolderCreationUtils();
            a.createAdminContent(com.quavanex.catjsystem.CATSession.getCurrentSession());
        }
        /// <summary>
        /// When a local file is added to the collaborative workspace, it is pushed to the vault and a document entry is created
        /// in the workspace database.
        /// When a file is associated and checked out in that document, the name is used to create a VPMReference and VPMInstance 
        /// entries in databases.
        /// </summary>
        public virtual string CreateDoc(string DOCID, string DocName, string DocPath, string WSID, string WOwnerId, string DCheck, string mimetype) {
            return CreateDoc(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, mimetype, -1L);
        }

        public virtual string CreateDoc(string DOCID, string DocName, string DocPath, string WSID, string WOwnerId, string DCheck, string mimetype, long iSize) {
            return CreateDoc(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, mimetype, iSize, null);
        }

        /// <summary>
        /// Get the name of the workspace from its ID.
        /// <br><b>Attention</b> : we don't check if the workspace ID has one isn't in the DB, in this case we return null
        /// </summary>
        public virtual string getWNameFromWID(string WID) {
            com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap a = getAllFromWorkspace(WID);
            // The record is read without a null check, so the result is null when the map has no
            // name entry.
            return (string)a.@get("RichAtt:Workspace_Name");
        }
        /// <summary>
        /// Delete the child Workspaces of the specified Workspace of the default user
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void deleteContainDefaultUserWS(string FolderType) {
            string a = getWIDFromTypeWorkspace(FolderType, com.quavanex.catjsystem.CATSession.getCurrentSession().getUserID());
            // Only an empty id counts as "not found". A null id goes on to the delete call.
            if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(a, "")) deleteContainWS(a); else throw new java.lang.Exception("Default Folder not found");
        }
        /// <summary>
        /// Delete the child Workspaces of the specified Workspace of the default administrator
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void deleteContainAdministratorWS(string FolderType) {
            string a = getWIDFromTypeWorkspace(FolderType, "Administrator");
            if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(a, "")) deleteContainWS(a); else throw new java.lang.Exception("Default Folder not found");
        }
        /// <summary>
        /// Get the value of an Attribut of a Hash
        /// </summary>
        public virtual string getArgs(com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap hash, string arg) {
            string a = "";
            // The caller's argument name is translated to a column key through the Equivalence
            // table. An unknown argument returns null here, not "".
            if (hash != null && !com.ms.vjsharp.lang.StringImpl.equals(arg, "")) a = (string)hash.@get(Equivalence.@get(arg)); else {
                // When tracing is off and the argument is empty, the else branch still writes the
                // "hash is null" message.
                if (_trace.isActivated() && com.ms.vjsharp.lang.StringImpl.equals(arg, "")) _trace.println("Dans getArgs, arg est null"); else _trace.println("Dans getArgs, hash est null");
                return "";
            }
            return a;
        }
        /// <summary>
        /// Return a ENOVContainer of authorized Workspaces
        /// </summary>
        public virtual com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer GetAllWSAuthorized(com.quavanex.catjsystem.catjsypo.CATIUser sid) {
            // The string "null" is passed as the parent id to select the top-level workspaces.
            com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer a = getAllWSChild("null");
            return this.GetAuthorizedWS(a, sid);
        }

        /// <summary>
        /// Return all the children of the Workspace WID
        /// </summary>
        public virtual java.util.Vector getAllChildren(string WID) {
            java.util.Vector a = new java.util.Vector();
            this.getAllChildrenRec(WID, a);
            return a;
        }

        /// <summary>
        /// Delete all the children of the Workspace WSID
        /// </summary>
        public virtual void deleteAllChildren(string WSID) {
            if (_trace.isActivated()) _trace.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Called deleteAllChildren(").append(WSID).ToString()).append(")").ToString());
            java.util.Vector a = getAllChildren(WSID);
            try {
                if (a != null) {
                    // The children are deleted first and the parent last. An error stops the loop,
                    // is only printed, and is not passed to the caller.
                    for (int b = 0; b < a.size(); b++) deleteWS((string)a.elementAt(b));
                }
                deleteWS(WSID);
            } catch (com.quavanex.enovcollaborativeworkspace.exception.WkAccessException c) {
                c.printStackTrace();
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
