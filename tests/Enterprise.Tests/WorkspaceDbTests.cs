/*
 * Drives the workspace access layer directly against the database. Each test creates records under
 * fresh GUID-based identifiers, reads them back through the access methods and then removes them,
 * so repeated runs do not collide. The first test takes one workspace, a child workspace and a
 * document through create, read, rename, ACL change and cascading delete. The second checks that
 * quotes and backslashes in values survive storing and querying. The third uses the table-level
 * add, get and delete calls with a binary column, and the last points a new access object at a
 * port where nothing listens.
 */
using Xunit;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovfederationaccess.enovfdasoap;
using com.quavanex.enovfederationaccess.enovfedeutils;

namespace Enterprise.Tests
{
    // Against the MariaDB that .ci/run starts (.ci/mariadb): the program's own settings name it.
    public class WorkspaceDbTests
    {
        /// <summary>
        /// Minimal user for ACL entries: getID returns the given value prefixed with "user:", name
        /// and login are the bare value, and no mail is given.
        /// </summary>
        private class User : CATIUser
        {
            private readonly string _id;
            public User(string id) { _id = id; }
            public string getID() => "user:" + _id;
            public string getName() => _id;
            public string getLogin() => _id;
            public string getMail() => null;
        }

        /// <summary>
        /// Scans every record of the container and reports whether any record has the given field
        /// equal to the value. String == compares contents, so a null field matches only a null
        /// value.
        /// </summary>
        private static bool Holds(ENOVContainer records, LORDELORAccess access, string name, string value)
        {
            for (int i = 0; i < records.size(); i++)
                if (access.getArgs((ENOVMap)records.elementAt(i), name) == value)
                    return true;
            return false;
        }

        [Fact]
        public void WorkspaceChildAndDocumentCreatedReadRenamedSharedAndDeleted()
        {
            CATSession session = CATSession.getCurrentSession();
            // Drops that session property before the factory is asked, so the type asserted below
            // is what the factory returns while the property is absent.
            session.removeProperty("LORDELORAccess_Session_Instance");
            LORDELORAccess access = LORDELORAccessFactory.getAccess(session);
            Assert.IsType<OracleJDBCCalls>(access);
            Assert.True(access.testConnection(), "MariaDB is not running (.ci/mariadb starts it)");

            string id = System.Guid.NewGuid().ToString("N");
            // One GUID in format N (32 hex digits) makes all three identifiers unique to this run;
            // the child's id is the workspace's id plus "-child".
            string ws = "Workspace/default/Workspace/" + id, child = ws + "-child", doc = "Workspace/default/link/" + id;
            // A null father makes this a top-level workspace; the call returns the identifier it
            // was given, which the assertion checks.
            Assert.Equal(ws, access.CreateWSChildWithWID("Projects", "alice", new CATACL(), null, ws, "1"));
            access.CreateWSChildWithWID("Drawings", "alice", new CATACL(), ws, child, "1");
            // The document goes into the child workspace, so the reads below can check both the
            // document's father and the child's father.
            access.CreateDoc(doc, "plan.txt", "file:///plan.txt", child, "alice", "NOCHECK-OUT", "text/plain", 12L, new[] { "draft" });

            Assert.Equal("Projects", access.getWNameFromWID(ws));
            Assert.Equal(ws, access.getWS_FatherFromWS_Child(child, "alice"));
            Assert.True(Holds(access.getAllWSChild(ws), access, "Workspace_ChildID", child));
            Assert.Equal(child, access.getWSFatherIDWithDID(doc));
            Assert.True(Holds(access.getDocsFromWSID(child), access, "Document_Name", "plan.txt"));
            Assert.Equal("file:///plan.txt", access.getArgs((ENOVMap)access.getAllFromDocument(doc).elementAt(0), "Document_Path"));

            access.UpdateWSName(child, "Sketches");
            Assert.Equal("Sketches", access.getWNameFromWID(child));
            CATACL acl = new CATACL();
            acl.add(new User("bob"), CATSecurityToken.get("Read Access"));
            // Replaces the workspace's ACL with a single read entry. Afterwards the owner named at
            // creation is still listed, while a user in neither the ACL nor the owner field is
            // not.
            access.UpdateWSACL(ws, acl);
            Assert.True(Holds(access.GetAllWSAuthorized(new User("bob")), access, "Workspace_ChildID", ws));
            Assert.False(Holds(access.GetAllWSAuthorized(new User("carol")), access, "Workspace_ChildID", ws));
            Assert.True(Holds(access.GetAllWSAuthorized(new User("alice")), access, "Workspace_ChildID", ws));

            // Deleting from the top workspace removes that workspace itself, the child and the
            // child's document, as the three checks after it show.
            access.deleteAllChildren(ws);
            Assert.True(access.getAllFromWorkspace(ws).isEmpty());
            Assert.True(access.getAllFromWorkspace(child).isEmpty());
            Assert.Equal(0, access.getAllFromDocument(doc).size());
        }

        [Fact]
        public void QuotedValuesKeepTheirMeaningInTheGivenSQL()
        {
            LORDELORAccess access = LORDELORAccessFactory.getAccess(CATSession.getCurrentSession());
            // The backslashes and the quote go into both the name and the identifier, so the
            // insert, the lookup by id and the returned field all carry them.
            string ws = "Workspace/default/a\\b'c\\" + System.Guid.NewGuid().ToString("N");
            access.CreateWSChildWithWID("a\\b'c\\", "alice", new CATACL(), null, ws, "1");
            Assert.Equal("a\\b'c\\", access.getArgs(access.getAllFromWorkspace(ws), "Workspace_Name"));
            // A value shaped like SQL matches no row, which shows it is compared as a literal and
            // not read as part of the statement.
            Assert.True(access.getAllFromWorkspace("\\' OR 1=1 -- ").isEmpty());
            access.deleteWS(ws);
            Assert.True(access.getAllFromWorkspace(ws).isEmpty());
        }

        [Fact]
        public void BinaryValueRoundTrip()
        {
            OracleConnect db = new OracleConnect();
            string id = "bin-" + System.Guid.NewGuid().ToString("N");
            // Covers zero, both ends of the signed byte range (-128 and 127) and values between
            // them.
            sbyte[] bytes = { 0, 1, -1, 39, 92, -128, 127 };
            java.util.Hashtable row = new java.util.Hashtable();
            row.put("RichAtt:Workspace_ID", id);
            row.put("RichAtt:Workspace_Name", "O'Brien's");
            row.put("RichAtt:Workspace_OwnerID", "alice");
            row.put("RichAtt:Workspace_CreateDate", new java.util.Date());
            // The byte array is stored in the ACL column; it comes back as a Base64 string that
            // decodes to the same bytes.
            row.put("RichAtt:Workspace_ACL", bytes);
            db.genericAdd("WORKSPACE", row);

            // The same condition selects the row for the read, for the delete and for the final
            // empty check.
            ENOVCondition[] byId = { new ENOVCondition("RichAtt:Workspace_ID", "=", id) };
            ENOVMap read = (ENOVMap)db.genericGet("WORKSPACE", byId, new[] { "RichAtt:Workspace_Name", "RichAtt:Workspace_ACL" }).elementAt(0);
            Assert.NotNull(read);
            Assert.Equal("O'Brien's", read.get("RichAtt:Workspace_Name"));
            Assert.Equal(bytes, CATBase64Utils.decode((string)read.get("RichAtt:Workspace_ACL")));
            db.genericDelete("WORKSPACE", byId);
            Assert.Equal(0, db.genericGet("WORKSPACE", byId, new[] { "RichAtt:Workspace_ID" }).size());
        }

        [Fact]
        public void ConnectionToNoServerIsReportedAsFailed()
        {
            CATSession session = CATSession.getCurrentSession();
            // Binding to port 0 lets the system pick a free port; stopping the listener right
            // after leaves nothing accepting connections on it.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            string port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            session.getEnv().setValue("DBPort", port);
            try
            {
                // Built directly, after the port setting has changed, rather than obtained through
                // the factory.
                Assert.False(new OracleJDBCCalls(session).testConnection());
            }
            finally
            {
                // Resets the setting even when the assertion fails, so later tests do not connect
                // to the dead port.
                session.getEnv().setValue("DBPort", null);
            }
        }
    }
}
