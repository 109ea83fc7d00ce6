using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.naming;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNBregistry.services.register;

namespace Enterprise.Tests
{
    /// <summary>
    /// A folder of files served by the file server stand-in, the user settings of the adapters
    /// (its port, user alice), and the portal, for the navigator's tests.
    /// </summary>
    public sealed class NavigatorFixture : IDisposable
    {
        public readonly string Root, Files, Settings;
        public readonly Files.Server.FileServer Server;
        public readonly CATServletManager Portal;
        public readonly int PortalPort;

        public NavigatorFixture()
        {
            // The "N" format gives 32 hex digits with no hyphens, so parallel runs get separate
            // folders.
            Root = Path.Combine(Path.GetTempPath(), "navigator-" + Guid.NewGuid().ToString("N"));
            Files = Path.Combine(Root, "files");
            Settings = Path.Combine(Root, "settings");
            // Creating files/sub/deeper also creates files and files/sub. The tree test later adds
            // sub/deeper as a root whose only child is d.txt.
            Directory.CreateDirectory(Path.Combine(Files, "sub", "deeper"));
            Directory.CreateDirectory(Settings);
            File.WriteAllText(Path.Combine(Files, "readme.txt"), "hello readme\n");
            File.WriteAllText(Path.Combine(Files, "plan.txt"), "the plan");
            // The preview tests compare the served bytes, and their count of 10, against this
            // file.
            File.WriteAllBytes(Path.Combine(Files, "logo.gif"), new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 1, 0, 1, 0 });
            File.WriteAllText(Path.Combine(Files, "sub", "inner.txt"), "inner\n");
            File.WriteAllText(Path.Combine(Files, "sub", "notes.txt"), "notes");
            File.WriteAllText(Path.Combine(Files, "sub", "deeper", "d.txt"), "deep");
            File.WriteAllText(Path.Combine(Files, "declaration.dcl"), "readme.txt\nsub\n");
            File.WriteAllText(Path.Combine(Root, "users.txt"), "alice=wonder\n");
            // This is set before anything reads settings, so the adapters find the file
            // ResetSettings writes in this folder.
            Environment.SetEnvironmentVariable("CATUserSettingPath", Settings);
            // Port 0 is passed in, and the port actually used is read back from Server.Port when
            // the settings are written.
            Server = new Files.Server.FileServer(0, Files, Path.Combine(Root, "users.txt"));
            // This must come after the server is built, since its port goes into the settings.
            ResetSettings("wonder");
            // Binding a listener to port 0 makes the OS pick a free loopback port. The number is
            // read and the listener released, so the portal can bind that same number.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            PortalPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Portal = new CATServletManager(PortalPort);
            Portal.start();
        }

        /// <summary>The adapters' settings on the stand-in, with the password given; no tree roots yet.</summary>
        public void ResetSettings(string password)
        {
            // The loop writes three lines per adapter (Port, User, Password), six lines in all;
            // with port 5000 the first is "RemoteFile.Port=5000".
            string values = "";
            foreach (string adapter in new[] { "RemoteFile", "DeclarativeFile" })
                values += adapter + ".Port=" + Server.Port + "\n" + adapter + ".User=alice\n" + adapter + ".Password=" + password + "\n";
            // This overwrites the whole file, so a key a test appended (such as MaxQueryResult) or
            // a port a test saved is dropped.
            File.WriteAllText(Path.Combine(Settings, "LORDELORAdapterSettings.CATSettings"), values);
            // The favorites folder of the tree's roots is a workspace (folder 7) of the workspace
            // database (.ci/mariadb): removed with its roots.
            var access = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.LORDELORAccessFactory.getAccess(CATSession.getCurrentSession());
            var folders = access.getAllWorkspaceRoot("7");
            // Each element is a map whose Workspace_ID argument names the workspace to delete;
            // with none found the loop does nothing.
            for (int i = 0; i < folders.size(); i++)
                access.deleteWS(access.getArgs((com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)folders.elementAt(i), "Workspace_ID"));
        }

        /// <summary>A browser: its own cookies (its own portal session), redirects not followed.</summary>
        public HttpClient Browser()
        {
            // A fresh CookieContainer per client gives each client its own portal session.
            // Redirects are not followed, so tests can assert a 302 and its Location. No proxy is
            // used, so loopback requests reach the portal directly.
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false, UseProxy = false };
            return new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:" + PortalPort + "/") };
        }

        /// <summary>
        /// The portal stops before the server is disposed, then the variable is cleared and the
        /// temp tree removed. An IOException on delete is swallowed so teardown doesn't fail the
        /// run.
        /// </summary>
        public void Dispose()
        {
            Portal.stop();
            Server.Dispose();
            Environment.SetEnvironmentVariable("CATUserSettingPath", null);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The tests on the file server stand-in share one: the file adapters keep the first server
    /// port they read, for the process.
    /// </summary>
    [CollectionDefinition("Navigator")]
    public class NavigatorCollection : ICollectionFixture<NavigatorFixture>
    {
    }

    /// <summary>
    /// Sharing the collection fixture runs these tests one after another, on one server, one portal
    /// and one settings folder.
    /// </summary>
    [Collection("Navigator")]
    public class NavigatorTests
    {
        /// <summary>
        /// This is the widget path of the base tree. Actions are posted as Tree + "|verb|" + object
        /// UID, e.g. Tree + "|expand|" + a root's UID.
        /// </summary>
        private const string Tree = "/main/LORDELORBaseTree/_tree";
        private readonly NavigatorFixture fx;

        public NavigatorTests(NavigatorFixture fixture)
        {
            fx = fixture;
            // Each test starts from the good password and no tree roots, whatever an earlier test
            // left behind.
            fx.ResetSettings("wonder");
        }

        /// <summary>
        /// GetStringAsync throws on a non-success status, so a page that answers with an error
        /// fails the test here.
        /// </summary>
        private static string Get(HttpClient browser, string uri) => browser.GetStringAsync(uri).Result;

        /// <summary>
        /// Fields alternate name and value; an odd count throws IndexOutOfRangeException at
        /// fields[i + 1]. Every POST goes to the main window address, so arguments like
        /// "/main/BaseTreeAddNewRootCmd/_pathvalue" are form field names. The body is read whatever
        /// the status.
        /// </summary>
        private static string Post(HttpClient browser, params string[] fields)
        {
            var values = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
                values.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            var answer = browser.PostAsync("html/?window=main", new FormUrlEncodedContent(values)).Result;
            return answer.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The LORDELORStartAdapter page of the object: it starts the object's adapter.</summary>
        private static string Start(HttpClient browser, string uid) =>
            Get(browser, "html/LORDELORStartAdapter?document=" + Uri.EscapeDataString("PortalUID=" + uid));

        /// <summary>The labels of the tree's nodes, in the page's order.</summary>
        private static List<string> Nodes(string page)
        {
            var labels = new List<string>();
            // Each match is the text of a link with an ondblclick attribute. It is HTML-decoded,
            // so "&amp;" comes back as "&".
            foreach (Match m in Regex.Matches(page, "ondblclick=\"[^\"]*\">([^<]*)</a>"))
                labels.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
            return labels;
        }

        [Fact]
        public void StartAdapterLogsOnToTheFileServerAndOpensTheDocument()
        {
            using HttpClient browser = fx.Browser();
            // The page for the readme file in the ALL environment carries a link of class
            // submiturl whose href opens the document.
            string page = Start(browser, "UID/RemoteFile/ALL//readme.txt.txt");
            // The href is HTML-decoded first, since attribute values write "&" as "&amp;".
            string href = WebUtility.HtmlDecode(Regex.Match(page, "class=\"submiturl\"[^>]*href=\"([^\"]*)\"").Groups[1].Value);
            Assert.StartsWith("/pprwsdownload/start?PortalUID=", href);
            // The leading slash is trimmed so the path resolves against the client's BaseAddress.
            Assert.Equal("hello readme\n", Get(browser, href.TrimStart('/')));

            // The same flow through the declarative adapter, with a nested path, reaches
            // sub/inner.txt.
            page = Start(browser, "UID/DeclarativeFile/READ//sub/inner.txt.txt");
            href = WebUtility.HtmlDecode(Regex.Match(page, "class=\"submiturl\"[^>]*href=\"([^\"]*)\"").Groups[1].Value);
            Assert.Equal("inner\n", Get(browser, href.TrimStart('/')));
        }

        [Fact]
        public void StartAdapterWithAWrongPasswordShowsTheRefusalOfTheServer()
        {
            fx.ResetSettings("not-wonder");
            using HttpClient browser = fx.Browser();
            string page = Start(browser, "UID/RemoteFile/ALL//readme.txt.txt");
            Assert.DoesNotContain("submiturl", page);
            Assert.Contains("(LogonRefused) Wrong user name or password for alice.", page);
            // Not started: the document isn't served to this browser.
            Assert.DoesNotContain("hello readme", Get(browser, "pprwsdownload/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/ALL//readme.txt.txt")));
        }

        [Fact]
        public void BaseTreeShowsExpandsAndAddsRootsThatPersist()
        {
            using HttpClient browser = fx.Browser();
            // The adapter is started in this browser's session before the tree is read.
            Start(browser, "UID/RemoteFile/ALL//readme.txt.txt");
            const string root = "UID/RemoteFile/default/root.DEFAULTTREEROOT?Nickname=Remote+File+Tree";
            // With no roots saved, the tree shows only its two top nodes.
            Assert.Equal(new[] { "Remote File Place", "Remote File Tree" }, Nodes(Get(browser, "html/LORDELORBaseTree")));

            List<string> nodes = Nodes(Post(browser, "_action", Tree + "|expand|" + root));
            // Expanding the default root lists the served folder's top level, files and the sub
            // folder, in this order.
            Assert.Equal(new[] { "Remote File Place", "Remote File Tree", "declaration.dcl", "logo.gif", "plan.txt", "readme.txt", "sub" }, nodes);
            const string sub = "UID/RemoteFile/ALL//sub.DIRECTORY?Nickname=sub";
            nodes = Nodes(Post(browser, "_action", Tree + "|expand|" + sub));
            // After sub is expanded its three children follow it directly, so the range that
            // starts after "sub" holds them.
            Assert.Equal(new[] { "deeper", "inner.txt", "notes.txt" }, nodes.GetRange(nodes.IndexOf("sub") + 1, 3));

            // The folder's menu sets it as a root; the roots' folder's menu adds one by its dialog.
            Assert.Contains("|SetAsRoot\"", Post(browser, "_action", Tree + "|select|" + sub));
            // The roots come in the database's order (the favorites folder's select has none).
            Assert.Equal(2, Nodes(Post(browser, "_action", Tree + "|menu|" + sub + "|SetAsRoot")).Count(n => n == "sub"));
            // The select answer for sub holds a select link naming the workspace of the "Remote
            // File Place" node. The regex pulls that UID out for the menu actions that follow.
            string place = Regex.Match(Post(browser, "_action", Tree + "|select|" + sub), @"\|select\|(UID/Workspace/default/[^']*\.roottree\?Nickname=Remote\+File\+Place)'").Groups[1].Value;
            // The place must be selected first; its menu then offers AddNewRoot, and the answer
            // holds the dialog's fields.
            Post(browser, "_action", Tree + "|select|" + place);
            Assert.Contains("/main/BaseTreeAddNewRootCmd/_pathvalue", Post(browser, "_action", Tree + "|menu|" + place + "|AddNewRoot"));
            // The check action tests the typed path against the server: /sub/none is absent and
            // /sub/deeper exists.
            Assert.Contains("No such path.", Post(browser, "/main/BaseTreeAddNewRootCmd/_pathvalue", "/sub/none", "_action", "/main/BaseTreeAddNewRootCmd/_checkPath|Activate"));
            Assert.Contains("The path exists.", Post(browser, "/main/BaseTreeAddNewRootCmd/_pathvalue", "/sub/deeper", "_action", "/main/BaseTreeAddNewRootCmd/_checkPath|Activate"));
            // Cancel closes the dialog and returns to the tree page.
            Assert.Contains(Tree, Post(browser, "_action", "/main/BaseTreeAddNewRootCmd/_cancel|Activate"));
            // The dialog is opened again, since cancel closed it.
            Post(browser, "_action", Tree + "|menu|" + place + "|AddNewRoot");
            // Adding with both a path and a name creates a root labelled "Deeper place".
            nodes = Nodes(Post(browser, "/main/BaseTreeAddNewRootCmd/_pathvalue", "/sub/deeper", "/main/BaseTreeAddNewRootCmd/_namevalue", "Deeper place",
                "_action", "/main/BaseTreeAddNewRootCmd/_add|Activate"));
            Assert.Contains("Deeper place", nodes);
            // Expanding the new root lists sub/deeper, whose one file d.txt directly follows the
            // root's label.
            nodes = Nodes(Post(browser, "_action", Tree + "|expand|UID/RemoteFile/default//sub/deeper.DEFAULTTREEROOT?Nickname=Deeper+place"));
            Assert.Equal("d.txt", nodes[nodes.IndexOf("Deeper place") + 1]);

            // The roots are bookmarks of the favorites folder: a new browser shows them.
            var access = com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.LORDELORAccessFactory.getAccess(CATSession.getCurrentSession());
            // The bookmarks of the place's workspace are read straight from the database, using
            // the UID without its parameters.
            var bookmarks = access.getDocsFromWSID(PortalUID.getPortalUID(place).toStringWithoutParameters());
            var paths = Enumerable.Range(0, bookmarks.size()).Select(i => access.getArgs((com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap)bookmarks.elementAt(i), "Document_Path")).ToList();
            Assert.Contains("UID/RemoteFile/ALL//sub.DEFAULTTREEROOT?Nickname=sub", paths);
            Assert.Contains("UID/RemoteFile/default//sub/deeper.DEFAULTTREEROOT?Nickname=Deeper+place", paths);
            using HttpClient other = fx.Browser();
            // A new browser has a new session but still sees the stored roots. Labels are sorted
            // ordinally because the page order follows the database. Uppercase sorts before
            // lowercase, so "Deeper place" < "Remote File Place" < "Remote File Tree" < "sub".
            Assert.Equal(new[] { "Deeper place", "Remote File Place", "Remote File Tree", "sub" }, Nodes(Get(other, "html/LORDELORBaseTree")).OrderBy(n => n, System.StringComparer.Ordinal));
        }

        [Fact]
        public void FilePropertiesNameIconAndQueryOfTheAdapter()
        {
            // Here the session and adapter are created in-process, without the portal.
            CATSession session = new CATSession("tester", new CATEnvironment());
            AdapterServices.startAdapter(session, "RemoteFile");

            LORDELORQueryResultModelIF results = LORDELORQueryServices.getQueryResultModel(session, "RemoteFile");
            LORDELORObjectModelIF file = results.getObject(session, "UID/RemoteFile/README//sub/inner.txt.txt");
            Assert.True(file.isObjectValid());
            Assert.Equal("inner.txt", file.getObjectAttributeValue("Name"));
            Assert.Equal("/sub/", file.getObjectAttributeValue("Path"));
            // Size comes back as a boxed java Integer; 6 is the byte length of "inner\n".
            Assert.Equal(6, ((java.lang.Integer)file.getObjectAttributeValue("Size")).intValue());
            Assert.IsType<java.util.Date>(file.getObjectAttributeValue("Modified"));

            // The name model gives the bare file name without its path, here for a UID in the ALL
            // environment.
            Assert.Equal("inner.txt", LORDELORObjectNameServices.getObjectNameModel(session, "RemoteFile").getObjectName(session, PortalUID.getPortalUID("UID/RemoteFile/ALL//sub/inner.txt.txt")));
            var icons = (LORDELORIconModelIF)WSRegisterManager.getRegisteredInstance("RemoteFile.IconModel");
            // Size 1 gives a fixed icon path. Size 2 for the gif gives an address that the portal
            // serves.
            Assert.Equal("icons/small/I_PNRFavFile.gif", icons.getIconName(session, PortalUID.getPortalUID("UID/RemoteFile/ALL//plan.txt.txt"), 1));
            string preview = icons.getIconName(session, PortalUID.getPortalUID("UID/RemoteFile/ALL//logo.gif.gif"), 2);
            using HttpClient browser = fx.Browser();
            // The preview is fetched through a browser whose session has the adapter started; 10
            // is logo.gif's byte count.
            Start(browser, "UID/RemoteFile/ALL//readme.txt.txt");
            Assert.Equal(10, browser.GetByteArrayAsync(preview).Result.Length);

            var criteria = (LORDELORCriteriaModelIF)LORDELORQueryServices.getCriteriaModel(session, "RemoteFile");
            // These lists are indexed from 1: entry 1 is README, and the first type under it is
            // DOCUMENT, shown as "Document".
            Assert.Equal("README", criteria.getEnvironmentList(session).getInternalName(1));
            PPRNLSStringArrayIF types = criteria.getTypeList(session, "README");
            Assert.Equal("DOCUMENT", types.getInternalName(1));
            Assert.Equal("Document", types.getNLSName(session, 1));
            var query = new LORDELORCriteria(LORDELORCriteria.SIMPLE);
            query.setEnvironment("README");
            query.setTypeName("DOCUMENT");
            query.setSearchString("*.txt");
            query.addSort(new LORDELORCriteriaSort("Name", true));
            // This asks for objects 0 to 9 of a *.txt search. All five .txt files in the tree,
            // d.txt included, come back sorted by Name ascending.
            LORDELORQueryObjectsIF hits = results.getQueryObjects(session, query, 0, 9);
            Assert.Equal(5, hits.getObjectsCount());
            var names = new List<string>();
            for (int i = 0; i < hits.getObjectsCount(); i++)
                names.Add((string)hits.getObjectAttributeValue(hits.getObjectID(i), "Name"));
            Assert.Equal(new[] { "d.txt", "inner.txt", "notes.txt", "plan.txt", "readme.txt" }, names);
            // The count call is expected to return -1 for this query.
            Assert.Equal(-1, results.getQueryObjectsCount(session, query));
        }

        [Fact]
        public void QueryAsksNoMoreObjectsThanTheAdapterSettingAllows()
        {
            // The key is appended rather than rewritten, and the next constructor's ResetSettings
            // removes it again.
            File.AppendAllText(Path.Combine(fx.Settings, "LORDELORAdapterSettings.CATSettings"), "RemoteFile.MaxQueryResult=2\n");
            CATSession session = new CATSession("tester", new CATEnvironment());
            AdapterServices.startAdapter(session, "RemoteFile");
            var query = new LORDELORCriteria(LORDELORCriteria.SIMPLE);
            query.setEnvironment("ALL");
            query.setTypeName("DOCUMENT");
            query.setSearchString("*.txt");
            // Five .txt files match, but the setting caps the answer at 2 even though up to 10
            // were asked for.
            Assert.Equal(2, LORDELORQueryServices.getQueryResultModel(session, "RemoteFile").getQueryObjects(session, query, 0, 9).getObjectsCount());
        }

        [Fact]
        public void DownloadAndPreviewServlets()
        {
            using HttpClient browser = fx.Browser();
            Start(browser, "UID/RemoteFile/ALL//readme.txt.txt");
            // The file's media type and length come in the headers; "notes" is 5 bytes.
            HttpResponseMessage answer = browser.GetAsync("pprwsdownload/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/ALL//sub/notes.txt.txt")).Result;
            Assert.Equal("text/plain", answer.Content.Headers.ContentType.MediaType);
            Assert.Equal(5, answer.Content.Headers.ContentLength);
            Assert.Equal("notes", answer.Content.ReadAsStringAsync().Result);

            // A URL parameter holding an http address is answered with a 302 to that address. The
            // client doesn't follow it, so port 9 is never contacted.
            answer = browser.GetAsync("pprwsdownload/start?URL=" + Uri.EscapeDataString("http://127.0.0.1:9/elsewhere")).Result;
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            Assert.Equal("http://127.0.0.1:9/elsewhere", answer.Headers.Location.ToString());
            // A URL parameter holding a UID serves the file instead.
            answer = browser.GetAsync("pprwsdownload/start?URL=" + Uri.EscapeDataString("UID/RemoteFile/ALL//plan.txt.txt")).Result;
            Assert.Equal("the plan", answer.Content.ReadAsStringAsync().Result);

            // The preview servlet serves the image bytes unchanged, with an image/gif type.
            answer = browser.GetAsync("pprwspreview/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/ALL//logo.gif.gif")).Result;
            Assert.Equal("image/gif", answer.Content.Headers.ContentType.MediaType);
            Assert.Equal(File.ReadAllBytes(Path.Combine(fx.Files, "logo.gif")), answer.Content.ReadAsByteArrayAsync().Result);
        }

        [Fact]
        public void DownloadOfAnObjectWithNoFileGivesTheServletsError()
        {
            using HttpClient browser = fx.Browser();
            Start(browser, "UID/RemoteFile/ALL//readme.txt.txt");
            // No file of this name exists on the server.
            HttpResponseMessage answer = browser.GetAsync("pprwsdownload/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/ALL//nothing.txt.txt")).Result;
            Assert.Equal("text/plain", answer.Content.Headers.ContentType.MediaType);
            string text = answer.Content.ReadAsStringAsync().Result;
            // The servlet's error arrives as a text body that starts with "HTTP 404" and names the
            // server's UnknownPath error.
            Assert.StartsWith("HTTP 404", text);
            Assert.Contains("UnknownPath", text);
        }

        [Fact]
        public void SettingsWidgetShowsATabPerSettingsFileAndSavesAnAdaptersPort()
        {
            using HttpClient browser = fx.Browser();
            const string tabs = "/main/LORDELORSettingsNavWidget/settingsTab";
            const string adapters = tabs + "/Adapters/Adapters";
            string page = Get(browser, "html/LORDELORSettingsNavWidget");
            // Tab labels are read from elements of class "tab" or "tab current"; group 2 holds the
            // label.
            Assert.Equal(new[] { "Adapters", "Tree roots", "3D viewer", "3D explorer", "Open command" }, Regex.Matches(page, "class=\"tab( current)?\"[^>]*>([^<]*)<").Select(m => m.Groups[2].Value));
            // The Adapters tab is current on first load, so its adapter chooser field is present.
            Assert.Contains("name=\"" + adapters + "/_Adapters\"", page);

            // Switching tabs is an action on the tab widget that names the tab's label.
            page = Post(browser, "_action", tabs + "|Tree roots");
            Assert.Contains("TreeEnv / Administrator / RootInfo", page);
            Assert.Contains("<option value=\"long\">long</option><option value=\"xml\">xml</option>", page);
            Assert.Matches("<option value=\"false\"( selected)?>false</option><option value=\"true\">true</option>", page);
            Assert.DoesNotContain("name=\"" + adapters + "/_Adapters\"", page);

            Post(browser, "_action", tabs + "|Adapters");
            // Choosing an adapter shows its settings form; param-1-1 is the port field, filled
            // from the settings file.
            page = Post(browser, adapters + "/_Adapters", "RemoteFile");
            const string port = adapters + "/_Frame/settingsWPF/Settings/param-1-1";
            Assert.Contains("name=\"" + port + "\" value=\"" + fx.Server.Port + "\"", page);
            // Saving writes the port into the settings file and keeps the password, which isn't on
            // this form.
            page = Post(browser, port, "8123", "_action", adapters + "/_Save|Activate");
            Assert.Contains("name=\"" + port + "\" value=\"8123\"", page);
            Assert.Equal("8123", LORDELORSettingAdapter.loadSettingAdapter("RemoteFile").getValue("Port"));
            Assert.Equal("wonder", LORDELORSettingAdapter.loadSettingAdapter("RemoteFile").getValue("Password"));

            // A repository file that can't be written (a folder in its place): the save says so.
            string repo = Path.Combine(fx.Settings, "LORDELORAdapterSettings.CATSettings");
            // A folder with the file's name makes the write fail. The finally block removes the
            // folder so the next constructor can write the file again.
            File.Delete(repo);
            Directory.CreateDirectory(repo);
            try { Assert.Contains("The settings of the adapter could not be saved.", Post(browser, port, "8125", "_action", adapters + "/_Save|Activate")); }
            finally { Directory.Delete(repo); }
        }

        [Fact]
        public void AdapterSettingsViewTakesNoPortThatIsNotANumber_TeamPDMsSettingsSave()
        {
            using HttpClient browser = fx.Browser();
            // second is the port field of the chosen adapter's form.
            const string adapters = "/main/LORDELORSettingsNavWidget/settingsTab/Adapters/Adapters", second = adapters + "/_Frame/settingsWPF/Settings/param-1-1";
            Get(browser, "html/LORDELORSettingsNavWidget");
            Post(browser, adapters + "/_Adapters", "RemoteFile");
            // "80a" is not a number, so the stored port stays as it was.
            Post(browser, second, "80a", "_action", adapters + "/_Save|Activate");
            Assert.Equal("" + fx.Server.Port, LORDELORSettingAdapter.loadSettingAdapter("RemoteFile").getValue("Port"));
            // An empty port is refused with a message and nothing is stored.
            Assert.Contains("The adapter needs a server and a port number.", Post(browser, second, "", "_action", adapters + "/_Save|Activate"));
            Assert.Equal("" + fx.Server.Port, LORDELORSettingAdapter.loadSettingAdapter("RemoteFile").getValue("Port"));
            Post(browser, second, "8124", "_action", adapters + "/_Save|Activate");
            Assert.Equal("8124", LORDELORSettingAdapter.loadSettingAdapter("RemoteFile").getValue("Port"));

            // TeamPDM's layout has neither server nor port: its databases save.
            Post(browser, adapters + "/_Adapters", "TeamPDM");
            // For the second adapter the same field, param-1-1, holds its databases value, which
            // saves with no number check.
            Post(browser, second, "parts", "_action", adapters + "/_Save|Activate");
            Assert.Equal("parts", LORDELORSettingAdapter.loadSettingAdapter("TeamPDM").getValue("Databases"));
        }
    }
}
