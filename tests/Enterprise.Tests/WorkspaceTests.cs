/*
 * Drives the collaborative workspace end to end. Each test builds a Portal with three users in its
 * PO, posts screen actions as a browser would, and checks both the returned HTML and the database
 * through LORDELORAccess. Helpers turn identifiers into the Base64 document parameter, find a
 * table row's zero-based index by its first cell, and pull link targets out of pages. Some tests
 * start local licence, mail or file servers on free ports and steer the code to them through
 * environment variables or a settings file, which a finally block puts back. Unique suffixes keep
 * each test's workspaces apart in the shared database.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl;
using com.quavanex.enovcollaborativeworkspace.enovcwswec.wec;

namespace Enterprise.Tests
{
    /// <summary>
    /// The collaborative workspace (parts 004-007) through the portal, against the MariaDB that
    /// .ci/mariadb starts; each test makes its own workspaces (names made unique).
    /// </summary>
    public class WorkspaceTests
    {
        /// <summary>
        /// Every post goes to this main-window address; the screen being acted on is named by the
        /// posted field and action ids.
        /// </summary>
        private const string Main = "html/?window=main";
        /// <summary>
        /// Id of the workspace widget's table. Actions on it are posted as this id, a bar, a verb
        /// and its arguments, such as toolbar|Home or cell|row|column.
        /// </summary>
        private const string Table = "/main/Workspace/_Frame/_Content";

        /// <summary>
        /// Appends a dash and the first 8 hex digits of a GUID; for example, Docs becomes something
        /// like Docs-1a2b3c4d, different on each run.
        /// </summary>
        private static string Unique(string name) => name + "-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Screens take their document as the Base64 of the id's UTF-8 bytes; callers also
        /// URI-escape the result, since Base64 can contain +, / and =.
        /// </summary>
        private static string Document(string id) => System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(id));

        /// <summary>The row of the page's table whose first cell shows that text.</summary>
        private static int Row(string page, string table, string text)
        {
            // The table's id must appear on the page, so a matching row from a page without that
            // table cannot pass.
            Assert.Contains("id=\"" + table + "\"", page);
            // Takes the first cell of each row whose class begins with "row"; the lazy match stops
            // at the first closing td.
            var rows = Regex.Matches(page, "<tr class=\"row[^\"]*\"><td>(.*?)</td>").Select(m => m.Groups[1].Value).ToList();
            // Tags inside the cell, such as an icon or a link, are stripped and both sides are
            // trimmed, so callers may pass a leading space. The index is zero-based among the
            // matched rows and is the value later posted in cell, select and activate actions.
            int row = rows.FindIndex(cell => Regex.Replace(cell, "<[^>]*>", "").Trim() == text.Trim());
            Assert.True(row >= 0, text + " not in " + table);
            return row;
        }

        /// <summary>
        /// Tags become spaces, so patterns using \s+ can match text that sat in neighbouring cells.
        /// </summary>
        private static string Text(string page) => Regex.Replace(page, "<[^>]*>", " ");

        /// <summary>A portal whose PO has the session's user (me), jdoe and asmith, with their mails.</summary>
        private static Portal NewPortal()
        {
            var portal = new Portal();
            // The first user's login is the OS user name, so the user running the tests resolves
            // to that entry, whose mail the mail tests expect to be written to.
            portal.Write("resources/po/po.xml", "<PO><User id=\"user:me\" login=\"" + System.Environment.UserName + "\" name=\"Me\" mail=\"me@example.com\"/>" +
                "<User id=\"user:jdoe\" login=\"jdoe\" name=\"John Doe\" mail=\"jdoe@example.com\"/><User id=\"user:asmith\" login=\"asmith\" name=\"Anna Smith\" mail=\"asmith@example.com\"/></PO>");
            return portal;
        }

        private static LORDELORAccess Access()
        {
            CATSession session = CATSession.getCurrentSession();
            LORDELORAccess access = LORDELORAccessFactory.getAccess(session);
            // Fails the calling test at once, with a readable message, when the database cannot be
            // reached.
            Assert.True(access.testConnection(), "MariaDB is not running (.ci/mariadb starts it)");
            return access;
        }

        /// <summary>The workspace of that name under the workspace.</summary>
        private static string Child(LORDELORAccess access, string father, string name)
        {
            // Linear scan of the direct children only: the first child with exactly that name
            // wins, and null means none, which callers assert against.
            ENOVContainer children = access.getAllWSChild(father);
            for (int i = 0; i < children.size(); i++)
                if (access.getArgs((ENOVMap) children.elementAt(i), "Workspace_Name") == name)
                    return access.getArgs((ENOVMap) children.elementAt(i), "Workspace_ChildID");
            return null;
        }

        /// <summary>The page's form posted with a file, as a browser sends an upload.</summary>
        private static string PostFile(Portal portal, string field, string fileName, byte[] bytes)
        {
            using var form = new System.Net.Http.MultipartFormDataContent();
            var file = new System.Net.Http.ByteArrayContent(bytes);
            // The part's name and file name are quoted by hand, so the header reads the way a
            // browser writes it.
            file.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data") { Name = "\"" + field + "\"", FileName = "\"" + fileName + "\"" };
            form.Add(file);
            // Blocks on both the response and its body, and returns the page the server sends
            // back.
            return portal.Browser.PostAsync(Main, form).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The link of a table's row that shows that text.</summary>
        private static string Link(string page, string text)
        {
            // Matches an anchor that opens a new window and whose text, after any whitespace, is
            // exactly the given text. The href is HTML-decoded so entities such as &amp; become
            // the characters the server expects.
            Match m = Regex.Match(page, "href=\"([^\"]*)\" target=\"_blank\">\\s*" + Regex.Escape(text) + "</a>");
            Assert.True(m.Success, text + " has no link");
            return System.Net.WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>A new workspace of that name in the user's home, made on its screen.</summary>
        private static string NewWorkspace(Portal portal, LORDELORAccess access, string name)
        {
            // The workspace is made directly under the user's root, which is also where Child
            // looks for it by name.
            string root = ENOVWorkspaceTreeModel.getUserRoot(CATSession.getCurrentSession());
            portal.Get("html/ENOVWorkspaceCreate?document=" + System.Uri.EscapeDataString(Document(root)));
            // Posts the name field and the submit action in one request.
            portal.Post(Main, "/main/ENOVWorkspaceCreate/_Frame/_TextField1", name, "_action", "/main/ENOVWorkspaceCreate/_Frame/_Submit|Activate");
            string ws = Child(access, root, name);
            Assert.NotNull(ws);
            return ws;
        }

        /// <summary>
        /// Behind the home screens' licence check: the workspace widget on the user's home in the
        /// browser's window, as ENOVWorkspaceHome builds it once its check has passed (no URL opens it).
        /// </summary>
        private static ENOVWorkspace OpenHome(Portal portal)
        {
            CATSession session = portal.Session();
            // The window's document stack is changed and the widget is built while holding the
            // session's lock.
            lock (session)
            {
                CATDocumentManager window = CATSessionManager.getSessionManager(session).getMainWindow();
                // Unstacks every document so that none is current before the widget is made on the
                // window.
                while (window.getCurrentDocument() != null)
                    window.unstack();
                var widget = new ENOVWorkspace(window, "Workspace");
                widget.setWIDFirst("Home");
                return widget;
            }
        }

        /// <summary>The workspace widget on the user's home, then on the workspace of that name.</summary>
        private static string OpenWorkspace(Portal portal, string name)
        {
            OpenHome(portal);
            // Home lists the user's workspaces. Row gives the index of the name on that page, and
            // a click on that row's first cell opens the workspace and returns its page.
            string page = portal.Post(Main, "_action", Table + "|toolbar|Home");
            return portal.Post(Main, "_action", Table + "|cell|" + Row(page, Table, name) + "|0");
        }

        /// <summary>
        /// The file adapter's service (one a process) keeps the server of the settings it read
        /// first: it is made to read them again, before and after a test on its own file server.
        /// </summary>
        private static void ForgetFileServer()
        {
            // Finds the service registered under the registry value of RemoteFile.WebService.
            object service = com.quavanex.catjwsinfra.CATServiceManager.getInstance().findService(com.quavanex.PPRNBregistry.services.register.WSRegisterManager.getRegistryValue("RemoteFile.WebService"));
            foreach (string field in new[] { "serverHost", "port" })
                service.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(service, null);
        }

        [Fact]
        public void HomeScreensRefuseForWantOfALicence()
        {
            using var portal = NewPortal();
            string products = System.IO.Path.Combine(portal.Root, "products.txt");
            // The product list given to the licence server, which listens on a free port and is
            // reached through the CATLicenseServer variable.
            System.IO.File.WriteAllText(products, "W3N.prd\nLCN.prd\n");
            using var server = new Licenses.Server.LicenseServer(0, products);
            System.Environment.SetEnvironmentVariable("CATLicenseServer", "127.0.0.1:" + server.Port);
            try
            {
                // Each of the three screens must show the refusal and no element of the main
                // window, whose ids all start with /main/.
                foreach (string screen in new[] { "ENOVWorkspaceHome", "ENOVWorkspaceSimpleIntegration", "WorkspaceTree" })
                {
                    string page = portal.Get("html/" + screen);
                    Assert.Contains("No licence granted for W3N.prd", page);
                    Assert.DoesNotContain("id=\"/main/", page);
                }
                // The refused screen is gone: its toolbar does nothing; its widget opens by no URL.
                string post = portal.Post(Main, "_action", "/main/ENOVWorkspaceHome/_WebPartFrame1/_DialogFrame1/_Frame1/_Workspace/_Frame/_Content|toolbar|Create");
                Assert.DoesNotContain("id=\"/main/", post);
                Assert.Contains("No document Workspace", portal.Get("html/Workspace"));
                // Neither the widget nor the create screen is linked from the portal page.
                Assert.DoesNotContain("/html/Workspace\"", portal.Get("portal"));
                Assert.DoesNotContain("/html/ENOVWorkspaceCreate\"", portal.Get("portal"));
            }
            finally
            {
                // Clears the variable even on failure, so other tests are not sent to this server
                // after the using disposes it.
                System.Environment.SetEnvironmentVariable("CATLicenseServer", null);
            }
        }

        [Fact]
        public void AWorkspaceRowOfTheHomeScreensWidgetOpensByActivation()
        {
            using var portal = NewPortal();
            LORDELORAccess access = Access();
            // The workspace is made through its create screen first, so it appears on the home.
            string name = Unique("Opened"), ws = NewWorkspace(portal, access, name);
            ENOVWorkspace widget = OpenHome(portal);
            string page = portal.Post(Main, "_action", Table + "|toolbar|Home");
            // Activating the row's first column is what is tested here, not a cell click;
            // afterwards the widget's current name is the workspace's.
            portal.Post(Main, "_action", Table + "|activate|" + Row(page, Table, name) + "|0");
            Assert.Equal(name, widget.getCurrentWSName());
            access.deleteWS(ws);
        }

        [Fact]
        public void WorkspaceAndChildCreatedRenamedSharedShownInTheTreeAndMailed()
        {
            using var portal = NewPortal();
            string mails = System.IO.Path.Combine(portal.Root, "mails");
            using var mailServer = new Mails.Server.MailServer(0, mails);
            // The mail server stores what it receives as files in the mails folder, which the
            // checks below read; concatenating with the empty string turns the port into text.
            System.Environment.SetEnvironmentVariable("SMTPPort", "" + mailServer.Port);
            try
            {
                LORDELORAccess access = Access();
                string name = Unique("Projects");
                OpenHome(portal);
                portal.Post(Main, "_action", Table + "|toolbar|Home");
                // The Create toolbar action opens the create screen, whose ACL editor and name
                // field are posted to next.
                string page = portal.Post(Main, "_action", Table + "|toolbar|Create");
                const string F = "/main/ENOVWorkspaceCreate/_Frame", A = F + "/_ACLEditor";
                // Adds an ACL entry before submitting: the user id and right fields are posted
                // together with the editor's Add action.
                portal.Post(Main, A + "/_sid", "jdoe", A + "/_st", "Write Access", "_action", A + "/_Add|Activate");
                page = portal.Post(Main, F + "/_TextField1", name, "_action", F + "/_Submit|Activate");
                // After the submit, the home table must list the new name, or Row fails.
                Row(page, Table, name);

                string root = ENOVWorkspaceTreeModel.getUserRoot(CATSession.getCurrentSession());
                // The created workspace is found in the database by its name under the user's
                // root.
                string projects = Child(access, root, name);
                Assert.NotNull(projects);
                page = portal.Get("html/ENOVWorkspaceCreateChild?document=" + System.Uri.EscapeDataString(Document(projects)));
                const string C = "/main/ENOVWorkspaceCreateChild/_DialogFrame/_Frame";
                portal.Post(Main, C + "/_TextField1", "Drawings", "_action", C + "/_Submit|Activate");
                string drawings = Child(access, projects, "Drawings");
                Assert.NotNull(drawings);

                portal.Get("html/WorkspaceProperties?document=" + System.Uri.EscapeDataString(Document(drawings)));
                const string P = "/main/WorkspaceProperties/_DialogFrame/_Frame", PA = P + "/_ACLEditor";
                portal.Post(Main, PA + "/_sid", "jdoe", PA + "/_st", "Write Access", "_action", PA + "/_Add|Activate");
                portal.Post(Main, PA + "/_sid", "asmith", PA + "/_st", "Read Access", "_action", PA + "/_Add|Activate");
                // Two members are added and then the rename is submitted, so one submit saves both
                // the name and the ACL, as the two checks after it show.
                portal.Post(Main, P + "/_WSNameTextField", "Sketches", "_action", P + "/_SubmitBtn|Activate");
                Assert.Equal("Sketches", access.getWNameFromWID(drawings));
                page = Text(portal.Get("html/WorkspacePropView?document=" + System.Uri.EscapeDataString(Document(drawings))));
                // Members are listed in the order they were added, each followed by its right.
                Assert.Matches(@"John Doe\s+Write Access\s+Anna Smith\s+Read Access", page);

                // The tree (its screen checks the licences) shows them from the user's root down.
                var tree = new ENOVWorkspaceTreeModel(new CATDialog(), null, null);
                // Top-level keys under the tree's root. The keys carry parameters, so the
                // comparison uses the UID without them.
                string[] top = tree.getNodeInfo(tree.getRootKey(), true).getChildrenKeys();
                string projectsKey = top.Single(k => PortalUID.getPortalUID(k).toStringWithoutParameters() == projects);
                Assert.Equal(name, tree.getNodeInfo(projectsKey, false).getLabel());
                string[] below = tree.getNodeInfo(projectsKey, true).getChildrenKeys();
                // The only child is shown under its new name.
                Assert.Equal(new[] { "Sketches" }, below.Select(k => tree.getNodeInfo(k, false).getLabel()).ToArray());

                // Joins lines split by quoted-printable soft breaks (an = at the end of a line)
                // before searching. Exactly one mail must go to the member with write access and
                // carry the subject with the workspace name.
                string mail = System.IO.Directory.GetFiles(mails).Select(System.IO.File.ReadAllText).Select(m => m.Replace("=\r\n", ""))
                    .Single(m => m.Contains("X-Rcpt-To: jdoe@example.com") && m.Contains("Subject: New workspace: " + name));
                // The mail states the right and the portal's address, built from the port the
                // portal's manager reports.
                Assert.Contains("Write Access. Open it from the portal: http://127.0.0.1:" + portal.Manager.getPort() + "/portal", mail);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SMTPPort", null);
            }
        }

        [Fact]
        public void MembersAddedInThePropertiesAreMailedTheirOwnRights()
        {
            using var portal = NewPortal();
            string mails = System.IO.Path.Combine(portal.Root, "mails");
            using var mailServer = new Mails.Server.MailServer(0, mails);
            System.Environment.SetEnvironmentVariable("SMTPPort", "" + mailServer.Port);
            try
            {
                LORDELORAccess access = Access();
                string ws = NewWorkspace(portal, access, Unique("Team"));
                var acl = new CATACL();
                // Puts one member into the ACL with read access before the properties screen is
                // opened.
                acl.add(CATSession.getCurrentSession().getPO().getUserFromLogin("jdoe"), CATSecurityToken.get("Read Access"));
                access.UpdateWSACL(ws, acl);
                portal.Get("html/WorkspaceProperties?document=" + System.Uri.EscapeDataString(Document(ws)));
                const string P = "/main/WorkspaceProperties/_DialogFrame/_Frame", PA = P + "/_ACLEditor";
                // jdoe, a member already, given another right comes after the two new members.
                foreach (var (user, right) in new[] { ("asmith", "Write Access"), (System.Environment.UserName, "Read Access"), ("jdoe", "Write Access") })
                    portal.Post(Main, PA + "/_sid", user, PA + "/_st", right, "_action", PA + "/_Add|Activate");
                // One submit with three additions: mails go only to the two new members, each
                // stating its own right, and none goes to the existing member whose right changed.
                portal.Post(Main, "_action", P + "/_SubmitBtn|Activate");
                // Soft line breaks are joined here too, so the sentence stating the right is found
                // whole.
                string[] sent = System.IO.Directory.GetFiles(mails).Select(System.IO.File.ReadAllText).Select(m => m.Replace("=\r\n", "")).ToArray();
                Assert.Contains("Your right in it: Write Access.", sent.Single(m => m.Contains("X-Rcpt-To: asmith@example.com")));
                Assert.Contains("Your right in it: Read Access.", sent.Single(m => m.Contains("X-Rcpt-To: me@example.com")));
                Assert.DoesNotContain(sent, m => m.Contains("X-Rcpt-To: jdoe@example.com"));
                access.deleteWS(ws);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SMTPPort", null);
            }
        }

        [Fact]
        public void WorkspaceWithoutANameIsRefusedWithTheScreensMessage()
        {
            using var portal = NewPortal();
            string root = ENOVWorkspaceTreeModel.getUserRoot(CATSession.getCurrentSession());
            // Counted before the attempt, so the check after it shows that nothing was added.
            int before = Access().getAllWSChild(root).size();
            portal.Get("html/ENOVWorkspaceCreate?document=" + System.Uri.EscapeDataString(Document(root)));
            string page = portal.Post(Main, "/main/ENOVWorkspaceCreate/_Frame/_TextField1", "", "_action", "/main/ENOVWorkspaceCreate/_Frame/_Submit|Activate");
            Assert.Contains("Give the workspace a name.", page);
            Assert.Equal(before, Access().getAllWSChild(root).size());
        }

        [Fact]
        public void AWorkspaceIsReadByItsOwnerAndThoseItsACLLetReadOrWrite()
        {
            using var portal = NewPortal();
            LORDELORAccess access = Access();
            // A fresh session for the OS user, separate from the current session, is what the read
            // checks use.
            var session = new CATSession(System.Environment.UserName, new com.quavanex.catjsystem.catjsyenv.CATEnvironment());
            // The id is built from PortalUID parts with a unique middle part, not through a
            // screen.
            string ws = PortalUID.getPortalUID("Workspace", "default", Unique("Workspace#Workspace_ID#"), "Workspace").ToString();
            // Owned by another login and created with an empty ACL, so the user is neither owner
            // nor member.
            access.CreateWSChildWithWID("Theirs", "jdoe", new CATACL(), null, ws, "1");
            Assert.False(ENOVACLUtils.canUserReadWorkspace(session, access.getAllFromWorkspace(ws)));
            var acl = new CATACL();
            acl.add(session.getPO().getUserFromLogin(System.Environment.UserName), CATSecurityToken.get("Write Access"));
            access.UpdateWSACL(ws, acl);
            Assert.True(ENOVACLUtils.canUserReadWorkspace(session, access.getAllFromWorkspace(ws)));
            // An id with no record gives an empty container, which the check refuses.
            Assert.False(ENOVACLUtils.canUserReadWorkspace(session, access.getAllFromWorkspace(ws + "-none")));
            access.deleteWS(ws);
        }

        [Fact]
        public void DocumentsUploadedListedDownloadedShownAndDeleted()
        {
            using var portal = NewPortal();
            LORDELORAccess access = Access();
            string name = Unique("Docs");
            string ws = NewWorkspace(portal, access, name);
            const string D = "/main/DocumentCreate/_DialogFrame/_Frame";
            byte[] report = System.Text.Encoding.UTF8.GetBytes("quarterly report\n");
            byte[] data = new byte[3000];
            // A fixed seed gives the same 3000 bytes on every run.
            new System.Random(7).NextBytes(data);
            foreach (var (file, bytes) in new[] { ("report.txt", report), ("data.bin", data) })
            {
                portal.Get("html/DocumentCreate?document=" + System.Uri.EscapeDataString(Document(ws)));
                string form = PostFile(portal, D + "/_Upload", file, bytes);
                // After the upload, the form proposes the file name without its extension as the
                // document name.
                Assert.Contains("name=\"" + D + "/_Name\" value=\"" + System.IO.Path.GetFileNameWithoutExtension(file) + "\"", form);
                portal.Post(Main, "_action", D + "/_Submit|Activate");
            }

            string page = OpenWorkspace(portal, name);
            // Document rows show a space before the name; Row trims it, and Link needs whitespace
            // there.
            Row(page, Table, " report");
            Assert.Equal(data, portal.Browser.GetByteArrayAsync(Link(page, " data")).Result);

            ENOVContainer documents = access.getDocsFromWSID(ws);
            // Picks the single record named data. Its Document_ID is used to read its properties
            // and, at the end, to check that the record is gone.
            string dataDoc = Enumerable.Range(0, documents.size()).Select(i => (ENOVMap) documents.elementAt(i))
                .Single(m => access.getArgs(m, "Document_Name") == "data").get("RichAtt:Document_ID").ToString();
            java.util.Hashtable properties = new FavoritesService().getDocumentInformation(CATSession.getCurrentSession(), PortalUID.getPortalUID(dataDoc));
            // The mime type is recorded as the file's extension, the size as the decimal byte
            // count, and the creator as the OS user.
            Assert.Equal("bin", properties.get("RichAtt:Document_MimeType"));
            Assert.Equal("3000", properties.get("RichAtt:Document_Size"));
            Assert.Equal(System.Environment.UserName, properties.get("RichAtt:Document_CreatorID"));

            string reportLink = Link(page, " report");
            // The stored content path is read before deletion, so the content itself can be
            // requested by it afterwards.
            string reportContent = Enumerable.Range(0, documents.size()).Select(i => (ENOVMap) documents.elementAt(i))
                .Single(m => access.getArgs(m, "Document_Name") == "report").get("RichAtt:Document_Path").ToString();
            // For a document, selecting it and then pressing Delete removes it at once, without
            // confirmation, leaving one document.
            portal.Post(Main, "_action", Table + "|select|" + Row(page, Table, " report") + "|0");
            page = portal.Post(Main, "_action", Table + "|toolbar|Delete");
            Assert.DoesNotContain(" report</a>", page);
            Assert.Equal(1, access.getDocsFromWSID(ws).size());
            // The deleted document's content went with it.
            Assert.Equal(System.Net.HttpStatusCode.NotFound, portal.Browser.GetAsync(reportLink).Result.StatusCode);
            Assert.Equal(System.Net.HttpStatusCode.NotFound, portal.Browser.GetAsync("FFDocAccess?DOCID=" + System.Uri.EscapeDataString(reportContent)).Result.StatusCode);

            page = portal.Post(Main, "_action", Table + "|toolbar|Home");
            // Back on the home, the workspace is selected by its name, shown with a leading space
            // as well.
            portal.Post(Main, "_action", Table + "|select|" + Row(page, Table, " " + name) + "|0");
            page = portal.Post(Main, "_action", Table + "|toolbar|Delete");
            // Deleting a workspace first shows a confirmation naming it; only the Yes button goes
            // on to delete.
            Assert.Contains(">" + name + "</a>", page);
            page = Text(portal.Post(Main, "_action", "/main/WorkspaceDeleteConfirm/_Frame/_buttonYes|Activate"));
            Assert.Matches(name + @"\s+Deleted", page);
            // Both the workspace record and the record of the document still in it are gone.
            Assert.True(access.getAllFromWorkspace(ws).isEmpty());
            Assert.Equal(0, access.getAllFromDocument(dataDoc).size());
        }

        [Fact]
        public void ADocumentWithNoNameNorFileIsRefusedWithTheScreensMessage()
        {
            using var portal = NewPortal();
            LORDELORAccess access = Access();
            string ws = NewWorkspace(portal, access, Unique("Empty"));
            portal.Get("html/DocumentCreate?document=" + System.Uri.EscapeDataString(Document(ws)));
            // An empty name with no uploaded file is refused with the screen's message, and
            // nothing is stored.
            string page = portal.Post(Main, "/main/DocumentCreate/_DialogFrame/_Frame/_Name", "", "_action", "/main/DocumentCreate/_DialogFrame/_Frame/_Submit|Activate");
            Assert.Contains("No document is selected.", page);
            Assert.Equal(0, access.getDocsFromWSID(ws).size());
            access.deleteWS(ws);
        }

        [Fact]
        public void TheUsersContentIsMadeFromTheFolderIndexAndListed()
        {
            using var portal = NewPortal();
            LORDELORAccess access = Access();
            CATSession session = CATSession.getCurrentSession();
            // If the user's root exists, it and everything under it are removed first
            // (deleteAllChildren also removes the workspace it is given), so the home below is
            // built from the index written next.
            string old = access.getWIDFromTypeWorkspace("root", System.Environment.UserName);
            if (old != null)
                access.deleteAllChildren(old);
            // The index has three folders: Reports (category mynetwork), holding a subfolder and a
            // document; Library, authorized for Admin; and Drafts, authorized for User, with a
            // list of container types.
            portal.Write("resources/command/Team.XMLFolderIndex", "<FolderIndex>" +
                "<Folder Name=\"Reports\" Category=\"mynetwork\"><Folder Name=\"Monthly\"/>" +
                "<Document Name=\"Guide\" UID=\"UID/RemoteFile/ALL//guide.txt.txt\" Type=\"txt\"/></Folder>" +
                "<Folder Name=\"Library\" Authorized=\"Admin\"/><Folder Name=\"Drafts\" Authorized=\"User\" TypesContainer=\"txt,,doc\"/></FolderIndex>");
            // Message catalogue labels under which the Reports folder and the Guide document are
            // shown.
            portal.Write("resources/msgcatalog/Team.CATNls", "Folder.Reports = \"Team reports\";\nDocument.Guide = \"Team guide\";\n");

            OpenHome(portal);
            string page = portal.Post(Main, "_action", Table + "|toolbar|Home");
            Row(page, Table, "Team reports");
            Row(page, Table, "Drafts");
            // The folder authorized for Admin is not listed for this user.
            Assert.DoesNotContain("Library", page);
            page = portal.Post(Main, "_action", Table + "|cell|" + Row(page, Table, "Team reports") + "|0");
            Row(page, Table, "Monthly");
            Assert.Contains(" Team guide</a>", page);

            string root = access.getWIDFromTypeWorkspace("root", System.Environment.UserName);
            string reports = Child(access, root, "Team reports");
            // The folder with category mynetwork is the workspace returned when asked for that
            // type.
            Assert.Equal(reports, access.getWIDFromTypeWorkspace("mynetwork", System.Environment.UserName));
            ENOVMap guide = (ENOVMap) access.getDocsFromWSID(reports).elementAt(0);
            Assert.Equal("UID/RemoteFile/ALL//guide.txt.txt", access.getArgs(guide, "Document_Path"));
            FolderClassificationUtils folders = FolderClassificationUtils.getInstance(session);
            // Both types in the Drafts list share one folder root, and that root is stored as the
            // Drafts workspace's Workspace_Root.
            Assert.Equal(folders.getRootForType("txt"), folders.getRootForType("doc"));
            Assert.Equal("" + folders.getRootForType("txt"), access.getArgs(access.getAllFromWorkspace(Child(access, root, "Drafts")), "Workspace_Root"));
        }

        [Fact]
        public void NavigatorObjectBookmarkedChosenListedAndOpened_ReadOnlyWorkspaceRefused()
        {
            using var portal = NewPortal();
            LORDELORAccess access = Access();
            string files = System.IO.Path.Combine(portal.Root, "files"), settings = System.IO.Path.Combine(portal.Root, "usersettings");
            System.IO.Directory.CreateDirectory(files);
            System.IO.Directory.CreateDirectory(settings);
            System.IO.File.WriteAllText(System.IO.Path.Combine(files, "readme.txt"), "hello readme\n");
            System.IO.File.WriteAllText(System.IO.Path.Combine(portal.Root, "users.txt"), "alice=wonder\n");
            // The file server is given the files folder and the users file written above.
            using var fileServer = new Files.Server.FileServer(0, files, System.IO.Path.Combine(portal.Root, "users.txt"));
            // The adapter settings point the remote file service at this server's port, with an
            // account taken from the users file.
            System.IO.File.WriteAllText(System.IO.Path.Combine(settings, "LORDELORAdapterSettings.CATSettings"), "RemoteFile.Port=" + fileServer.Port + "\nRemoteFile.User=alice\nRemoteFile.Password=wonder\n");
            string oldSettings = System.Environment.GetEnvironmentVariable("CATUserSettingPath");
            System.Environment.SetEnvironmentVariable("CATUserSettingPath", settings);
            // Makes the service read the settings again, now from the folder just set.
            ForgetFileServer();
            string old = access.getWIDFromTypeWorkspace("root", System.Environment.UserName);
            // Clears what an earlier run left under the user's root, as in the folder-index test.
            if (old != null)
                access.deleteAllChildren(old);
            // A workspace of jdoe that the user may only read.
            string shared = PortalUID.getPortalUID("Workspace", "default", Unique("Workspace#Workspace_ID#"), "Workspace").ToString(), sharedName = Unique("Shared");
            var acl = new CATACL();
            // Read access only, for the OS user, on a workspace owned by another login.
            acl.add(new com.quavanex.catjsystem.catjsypo.CATPO(CATSession.getCurrentSession().getEnv()).getUserFromLogin(System.Environment.UserName), CATSecurityToken.get("Read Access"));
            access.CreateWSChildWithWID(sharedName, "jdoe", acl, null, shared, "1");
            try
            {
                // Opens the adapter start screen for the readme's UID.
                portal.Get("html/LORDELORStartAdapter?document=" + System.Uri.EscapeDataString("PortalUID=UID/RemoteFile/ALL//readme.txt.txt"));
                const string Tree = "/main/LORDELORBaseTree/_tree", readme = "UID/RemoteFile/ALL//readme.txt.txt?Nickname=readme.txt";
                portal.Get("html/LORDELORBaseTree");
                // Expands the remote tree's root so that the readme node can be selected.
                portal.Post(Main, "_action", Tree + "|expand|UID/RemoteFile/default/root.DEFAULTTREEROOT?Nickname=Remote+File+Tree");
                // After selecting the node, the page must offer a Bookmark menu entry; the page is
                // HTML-decoded so the raw action id can be found in it.
                Assert.Contains(Tree + "|menu|" + readme + "|Bookmark", System.Net.WebUtility.HtmlDecode(portal.Post(Main, "_action", Tree + "|select|" + readme)));
                portal.Post(Main, "_action", Tree + "|menu|" + readme + "|Bookmark");

                OpenHome(portal);
                string page = portal.Post(Main, "_action", Table + "|toolbar|Home");
                // The bookmark appears on the home with a link; fetching that link answers with a
                // redirect whose target returns the file's content.
                var download = portal.Browser.GetAsync(Link(page, " readme.txt")).Result;
                Assert.Equal(System.Net.HttpStatusCode.Redirect, download.StatusCode);
                Assert.Equal("hello readme\n", portal.Browser.GetStringAsync(download.Headers.Location).Result);

                const string C = "/main/WorkspaceChoose/_Frame";
                // Show/Hide opens the workspace chooser, which is then searched by the shared
                // workspace's name.
                portal.Post(Main, "_action", Table + "|toolbar|Show/Hide");
                page = Text(portal.Post(Main, C + "/_NameWSValue", sharedName, "_action", C + "/_Search|Activate"));
                // The found row lists the owner, the name, further columns and the hide action.
                Assert.Matches(@"jdoe\s+" + sharedName + @"\s+\S+.*\s+hide", page);
                portal.Post(Main, "_action", C + "/_Workspaces|select|0|1");
                // After row 0, column 1 is selected, the AddHide menu entry turns the row's action
                // from hide to show.
                Assert.Matches(@"jdoe\s+" + sharedName + @"\s+\S+.*\s+show", Text(portal.Post(Main, "_action", C + "/_Workspaces|menu|0|1|AddHide")));
                // Back on the home, the chosen workspace is now listed.
                page = portal.Post(Main, "_action", C + "/_Home|Activate");
                Row(page, Table, sharedName);

                portal.Get("html/DocumentLinkCreate?document=" + System.Uri.EscapeDataString(Document(shared)));
                const string L = "/main/DocumentLinkCreate/_DialogFrame/_Frame";
                page = portal.Post(Main, L + "/_onText", "http://127.0.0.1/notes", L + "/_onText2", "Notes", "_action", L + "/_Submit|Activate");
                // With read access only, adding a link is refused and nothing is stored.
                Assert.Contains("You have not the right to add a document in this workspace.", page);
                Assert.Equal(0, access.getDocsFromWSID(shared).size());
                // Write access lets the link in.
                var write = new CATACL();
                write.add(new com.quavanex.catjsystem.catjsypo.CATPO(CATSession.getCurrentSession().getEnv()).getUserFromLogin(System.Environment.UserName), CATSecurityToken.get("Write Access"));
                access.UpdateWSACL(shared, write);
                // The same post succeeds once the ACL grants write access, and the stored path is
                // the given address.
                portal.Post(Main, L + "/_onText", "http://127.0.0.1/notes", L + "/_onText2", "Notes", "_action", L + "/_Submit|Activate");
                Assert.Equal("http://127.0.0.1/notes", access.getArgs((ENOVMap) access.getDocsFromWSID(shared).elementAt(0), "Document_Path"));
                // The chosen workspace opens from the home with its content.
                Row(OpenWorkspace(portal, sharedName), Table, "Notes");
            }
            finally
            {
                // Restores the settings path, makes the service read settings again and removes
                // the shared workspace, even when a check failed.
                System.Environment.SetEnvironmentVariable("CATUserSettingPath", oldSettings);
                ForgetFileServer();
                access.deleteWS(shared);
            }
        }

        [Fact]
        public void WECSavedRestoredFoundBookmarkedAndDeleted_LargeContentKeptApart()
        {
            using var portal = NewPortal();
            LORDELORAccess access = Access();
            string settings = System.IO.Path.Combine(portal.Root, "usersettings");
            System.IO.Directory.CreateDirectory(settings);
            // The settings name the OS user for the Workspace adapter, which is started below
            // while this path is in effect.
            System.IO.File.WriteAllText(System.IO.Path.Combine(settings, "LORDELORAdapterSettings.CATSettings"), "Workspace.User=" + System.Environment.UserName + "\n");
            string oldSettings = System.Environment.GetEnvironmentVariable("CATUserSettingPath");
            System.Environment.SetEnvironmentVariable("CATUserSettingPath", settings);
            try
            {
                CATSession session = CATSession.getCurrentSession();
                com.quavanex.PPRNBregistry.adapter.AdapterServices.startAdapter(session, "Workspace");
                string meta = Unique("Study");
                var wec = new WEC("CATAnalysisWEC");
                wec.setName(Unique("Bracket"));
                wec.setDescription("bracket under load");
                wec.setMetadata(new[] { "Analysis", meta });
                // 200 specification bytes and 3000 result bytes: the saved XML keeps the first
                // inline and the second as a separate document.
                sbyte[] specs = Enumerable.Range(0, 200).Select(i => (sbyte) i).ToArray();
                sbyte[] results = Enumerable.Range(0, 3000).Select(i => (sbyte) (i * 7)).ToArray();
                wec.setSpecifications(session, specs);
                wec.setResults(session, results);
                PortalUID saved = WECServices.saveWEC(session, wec);

                // Its XML, read through the portal: the specifications inside, the results apart.
                string xml = portal.Get("FFDocAccess?DOCID=" + System.Uri.EscapeDataString(saved.getID()));
                Assert.Matches("<Content id=\"specification\" storage=\"internal\">", xml);
                // The text of the external result element is the id of the document that holds the
                // results.
                string resultsDoc = Regex.Match(xml, "<Content id=\"result\" storage=\"external\">([^<]*)</Content>").Groups[1].Value;
                // Casting through System.Array lets the sbyte results be compared with the
                // downloaded byte array, since the runtime accepts that array conversion.
                Assert.Equal((byte[]) (System.Array) results, portal.Browser.GetByteArrayAsync("FFDocAccess?DOCID=" + System.Uri.EscapeDataString(resultsDoc)).Result);

                WEC restored = WECServices.restoreWEC(session, saved);
                Assert.Equal(wec.getName(), restored.getName());
                Assert.Equal(new[] { "Analysis", meta }, restored.getMetadata());
                Assert.Equal(specs, restored.getSpecifications(session));
                Assert.Equal(results, restored.getResults(session));
                // The query result model for wec reads the saved object's Description attribute.
                var model = com.quavanex.PPRNBregistry.services.query.LORDELORQueryServices.getQueryResultModel(session, "wec").getObject(session, saved.ToString());
                Assert.Equal("bracket under load", model.getObjectAttributeValue("Description"));

                // Asks for at least all of both metadata values and the type; before any bookmark,
                // this search finds nothing.
                var criteria = WECQueries.computeCriteria(new[] { meta, "Analysis" }, "CATAnalysisWEC", WECQueries.SEARCH_AT_LEAST_ALL);
                Assert.Empty(WECQueries.extractWECUidsFromReplica(session, WECQueries.performSearch(session, criteria)));
                PortalUID bookmarked = WECServices.saveAndBookmarkWEC(session, wec);
                // After saveAndBookmarkWEC, the same search finds only the bookmarked copy.
                PortalUID[] found = WECQueries.extractWECUidsFromReplica(session, WECQueries.performSearch(session, criteria));
                Assert.Equal(new[] { bookmarked.ToString() }, found.Select(u => u.ToString()).ToArray());
                // Asking for exactly one value finds nothing, since the WEC carries two metadata
                // values; asking for at least one of two values, with no type, finds it once.
                Assert.Empty(WECQueries.extractWECUidsFromReplica(session, WECQueries.performSearch(session, WECQueries.computeCriteria(new[] { meta }, "CATAnalysisWEC", WECQueries.SEARCH_EXACTLY))));
                Assert.Single(WECQueries.extractWECUidsFromReplica(session, WECQueries.performSearch(session, WECQueries.computeCriteria(new[] { meta, "Other" }, null, WECQueries.SEARCH_AT_LEAST_ONE))));

                WECServices.deleteWEC(session, saved);
                // Deleting the WEC also removes its external results document.
                Assert.Equal(0, access.getAllFromDocument(PortalUID.getPortalUID(resultsDoc).toStringWithoutParameters()).size());
                // Restoring after the delete throws a WECException instead of returning an object.
                Assert.Equal(20, Assert.Throws<WECException>(() => WECServices.restoreWEC(session, saved)).getReasonCode());
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("CATUserSettingPath", oldSettings);
            }
        }

        [Fact]
        public void WECContentMadeSmallOrErasedAfterASaveIsRestoredSo()
        {
            using var portal = NewPortal();
            CATSession session = CATSession.getCurrentSession();
            var wec = new WEC("CATAnalysisWEC");
            wec.setName(Unique("Bracket"));
            // The large arrays are saved first; the second save writes small specifications and no
            // results.
            sbyte[] large = Enumerable.Range(0, 3000).Select(i => (sbyte) i).ToArray(), small = new sbyte[] { 1, 2, 3 };
            wec.setSpecifications(session, large);
            wec.setResults(session, large);
            WECServices.saveWEC(session, wec);
            wec.setSpecifications(session, small);
            wec.setResults(session, null);
            // Restoring the second save returns the small specifications and null results, so
            // nothing of the first save's large content comes back.
            WEC restored = WECServices.restoreWEC(session, WECServices.saveWEC(session, wec));
            Assert.Equal(small, restored.getSpecifications(session));
            Assert.Null(restored.getResults(session));
        }
    }
}
