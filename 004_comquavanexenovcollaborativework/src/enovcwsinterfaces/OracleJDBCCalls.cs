using System;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// Implement the LORDELORAccess interface with the database queries for ENOV Access
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/enovcollaborativeworkspace/enovcwsinterfaces/LORDELORAccess;")]
    public partial class OracleJDBCCalls : LORDELORAccess {
        /// <summary>
        /// Oracle access. Unlike the generic class, the connection here is static and shared, and
        /// each new instance replaces it.
        /// </summary>
        private java.lang.Boolean debug;
        private static com.quavanex.catjsystem.CATTrace _trace;
        private static com.quavanex.enovfederationaccess.enovfdasoap.OracleConnect sag;
        private static java.util.Hashtable Equivalence;
        /// <summary>
        /// Constructor
        /// </summary>
        public OracleJDBCCalls(com.quavanex.catjsystem.CATSession iSession) {
            debug = new java.lang.Boolean(false);
            if (_trace.isActivated()) debug = new java.lang.Boolean(true);
            sag = new com.quavanex.enovfederationaccess.enovfdasoap.OracleConnect();
        }
        /// <summary>
        /// Test connection.
        /// </summary>
        public virtual bool testConnection() {
            com.quavanex.enovfederationaccess.enovfdasoap.OracleConnect a = new com.quavanex.enovfederationaccess.enovfdasoap.OracleConnect();
            return a.connection();
        }

        /// <summary>
        /// Create the tables and views
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/sql/SQLException;")]
        public virtual void createTableandViews() {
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
            return (string)a.@get("RichAtt:Workspace_Name");
        }
        /// <summary>
        /// Delete the child Workspaces of the specified Workspace of the default user
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void deleteContainDefaultUserWS(string FolderType) {
            string a = getWIDFromTypeWorkspace(FolderType, com.quavanex.catjsystem.CATSession.getCurrentSession().getUserID());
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
            if (hash != null && !com.ms.vjsharp.lang.StringImpl.equals(arg, "")) a = (string)hash.@get(Equivalence.@get(arg)); else {
                if (_trace.isActivated() && com.ms.vjsharp.lang.StringImpl.equals(arg, "")) _trace.println("Dans getArgs, arg est null"); else _trace.println("Dans getArgs, hash est null");
                return "";
            }
            // Unlike the generic version, a missing value is returned as "", never null.
            return (object)a != null ? a : "";
        }
        /// <summary>
        /// Return a ENOVContainer of authorized Workspaces
        /// </summary>
        public virtual com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer GetAllWSAuthorized(com.quavanex.catjsystem.catjsypo.CATIUser sid) {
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
                    for (int b = 0; b < a.size(); b++) deleteWS((string)a.elementAt(b));
                }
                deleteWS(WSID);
            } catch (com.quavanex.enovcollaborativeworkspace.exception.WkAccessException c) {
                c.printStackTrace();
            }
        }
        /// <summary>
        /// Oracle used dd-MMM-yy as format. we get yyyy-MM-dd and we have to make something out of it
        /// </summary>
        public virtual string GetOracleDate(string date) {
            // Turns "yyyy-MM-dd" into "yyyy-MMM-dd" by cutting the middle field to three
            // characters. For example, "2020-0512-01" gives "2020-051-01", and "2020-05-01" comes
            // back unchanged. If there are fewer than three fields, the tokenizer throws.
            if (_trace.isActivated()) _trace.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Called GetOracleDate(").append(date).ToString()).append(")").ToString());
            java.util.StringTokenizer a = new java.util.StringTokenizer(date, "-");
            string b = a.nextToken();
            string c = a.nextToken();
            string d = a.nextToken();
            if (com.ms.vjsharp.lang.StringImpl.length(c) > 3) c = com.ms.vjsharp.lang.StringImpl.substring(c, 0, 3);
            date = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(b).append("-").ToString()).append(c).ToString()).append("-").ToString()).append(d).ToString();
            // Both places in the trace message print the result, so the input value is not shown.
            if (_trace.isActivated()) _trace.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("GetOracleDate(").append(date).ToString()).append(") returns ").ToString()).append(date).ToString());
            return date;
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
