/*
 * Drives the portal's viewer pages over HTTP with browser clients from the shared
 * NavigatorFixture, whose settings and files directories outlive each test. The constructor resets
 * the settings and deletes three settings repositories, so every test starts from the defaults.
 * Post and Xml send form actions and graph queries, and regex helpers scrape document parameters,
 * table cells and toolbar labels from the returned HTML. LastSession captures the server session
 * of one request. Widget.Send then pushes hookup notifications into that session the way another
 * widget would, and the next page fetch shows the viewer's reaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.notification;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.PPRNUI3DViewer.adapter;

namespace Enterprise.Tests
{
    /// <summary>
    /// The viewers (parts 021 and 025) in the portal, on the navigator's file server stand-in.
    /// </summary>
    [Collection("Navigator")]
    public class ViewerTests
    {
        /// <summary>
        /// Shared by every test in the Navigator collection. Tests that create files delete them in
        /// finally blocks.
        /// </summary>
        private readonly NavigatorFixture fx;

        public ViewerTests(NavigatorFixture fixture)
        {
            fx = fixture;
            // Tests start from "wonder". The adapter test switches to "not-wonder" and expects the
            // adapter to refuse the logon.
            fx.ResetSettings("wonder");
            // Without these deletes, values such as the STEP row added in one test would appear in
            // the next.
            foreach (string repository in new[] { "3DViewerMTSettings", "OpenCMDMTSettings", "3DExplorerSettings" })
                File.Delete(Path.Combine(fx.Settings, repository + ".CATSettings"));
        }

        /// <summary>
        /// Fields alternate name and value, and an odd count throws on fields[i + 1]. Every post
        /// goes to the relative main-window URL.
        /// </summary>
        private static string Post(HttpClient browser, params string[] fields)
        {
            var values = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
                values.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return browser.PostAsync("html/?window=main", new FormUrlEncodedContent(values)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Addresses the graph component of the main window; the query adds Type and, where needed,
        /// UID.
        /// </summary>
        private static string Xml(HttpClient browser, string query) =>
            browser.GetStringAsync("xml/?Root=/main/LORDELORGraphViewer/_Graph&ID=main&" + query).Result;

        /// <summary>The session of the browser's last request.</summary>
        private sealed class LastSession : CATRequestListener
        {
            public CATSession Session;
            /// <summary>
            /// Runs on the server's request thread. Callers remove the listener in finally, so
            /// later requests don't overwrite Session.
            /// </summary>
            public void requestServed(string iServlet, string iPathInfo, CATSession iSession, CATServletRequest iRequest) => Session = iSession;
        }

        /// <summary>Another widget of the session: what it sends the viewer, what the viewer answers it.</summary>
        private sealed class Widget
        {
            public string[] Documents;
            public void onDocs(CATDialog iDialog, CATNotification iNotification, object iData) => Documents = ((LORDELOR3DVSendDocsNotification) iNotification).getDocumentsID();

            public static void Send(CATSession iSession, CATNotification iNotification)
            {
                // The lock and the current session match what request handling uses. Clearing the
                // current session afterwards leaves the test thread without one.
                lock (iSession)
                {
                    CATSession.setCurrentSession(iSession);
                    try { CATHookup.getHookup(iSession).sendNotification(iNotification); }
                    finally { CATSession.setCurrentSession(null); }
                }
            }
        }

        /// <summary>
        /// Reads the Document0, Document1... params in page order and decodes entities such as
        /// &amp;amp; in the URLs.
        /// </summary>
        private static string[] Documents(string page) =>
            Regex.Matches(page, "<param name=\"Document\\d\" value=\"([^\"]*)\">").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();

        /// <summary>
        /// Only links that select column 0 of a row match, so each row yields one cell text.
        /// </summary>
        private static string[] Cells(string page) =>
            Regex.Matches(page, "\\|select\\|\\d+\\|0'\\)\" ondblclick=\"[^\"]*\">([^<]*)</a>").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();

        /// <summary>
        /// An optional icon is skipped, and only the button label is kept.
        /// </summary>
        private static string[] Toolbar(string page) =>
            Regex.Matches(page, "\\|toolbar\\|bt_\\w+\">(?:<img[^>]*> )?([^<]*)</button>").Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void ViewerShowsTheDocumentsTheHookupLoadsAndAdds()
        {
            using HttpClient browser = fx.Browser();
            var last = new LastSession();
            CATServletManager.addRequestListener(last);
            string page;
            try { page = browser.GetStringAsync("html/LORDELOR3DViewerWidget").Result; }
            finally { CATServletManager.removeRequestListener(last); }
            // The viewer object is empty until a notification loads documents.
            Assert.Matches("<object class=\"viewer3d\" id=\"/main/LORDELOR3DViewerWidget/zone/viewer\" [^>]*>\\s*</object>", page);

            Widget.Send(last.Session, new LORDELOR3DVOpenDocsNotification(null, new[] { LORDELOR3DVOpenDocsNotification.OPEN_DOC, "UID/RemoteFile/ALL//readme.txt.txt", "UID/RemoteFile/ALL//plan.txt.txt" }));
            string[] documents = Documents(browser.GetStringAsync("html/").Result);
            // For n = "readme.txt" the expected URL is /pprwsdownload/start?URL= plus the escaped
            // "UID/RemoteFile/ALL//readme.txt.txt?Nickname=readme.txt".
            Assert.Equal(new[] { "readme.txt", "plan.txt" }.Select(n => "http://127.0.0.1:" + fx.PortalPort + "/pprwsdownload/start?URL=" + Uri.EscapeDataString("UID/RemoteFile/ALL//" + n + ".txt?Nickname=" + n)), documents);
            Assert.Equal("hello readme\n", browser.GetStringAsync(documents[0]).Result);

            Widget.Send(last.Session, new LORDELOR3DVOpenDocsNotification(null, new[] { LORDELOR3DVOpenDocsNotification.ADD_DOC, "UID/RemoteFile/ALL//sub/notes.txt.txt" }));
            page = browser.GetStringAsync("html/").Result;
            // After ADD_DOC the page carries ViewerID 1, and the added document comes third, after
            // the two loaded ones.
            Assert.Contains("<param name=\"ViewerID\" value=\"1\">", page);
            Assert.Equal(3, Documents(page).Length);
            Assert.Equal("notes", browser.GetStringAsync(Documents(page)[2]).Result);

            var widget = new Widget();
            // The answer arrives through the callback before Send returns, so widget.Documents is
            // set for the next assertion.
            CATHookup.getHookup(last.Session).addCallback(new LORDELOR3DVSendDocsNotification(), widget, "onDocs", null);
            Widget.Send(last.Session, new LORDELOR3DVRequestDocsNotification());
            Assert.Equal("UID/RemoteFile/ALL//sub/notes.txt.txt?Nickname=notes.txt", widget.Documents[2]);
        }

        [Fact]
        public void TreeMenuLoadsAndAddsDocumentsInTheViewerOfAnotherWindow()
        {
            // The fixture's file folder gets three .cgr parts, which the finally block removes
            // again.
            foreach (string part in new[] { "bolt", "nut", "washer" })
                File.WriteAllText(Path.Combine(fx.Files, part + ".cgr"), part);
            try
            {
                using HttpClient browser = fx.Browser();
                browser.GetStringAsync("html/LORDELORStartAdapter?document=" + Uri.EscapeDataString("PortalUID=UID/RemoteFile/ALL//readme.txt.txt")).Wait();
                // Starting the adapter on a text document leaves the viewer window empty.
                Assert.Empty(Documents(browser.GetStringAsync("html/LORDELOR3DViewerWidget?window=viewer").Result));
                browser.GetStringAsync("html/LORDELORBaseTree").Wait();
                const string tree = "/main/LORDELORBaseTree/_tree|";
                // The root is expanded so its files appear in the tree before any of them is
                // selected.
                Post(browser, "_action", tree + "expand|UID/RemoteFile/default/root.DEFAULTTREEROOT?Nickname=Remote+File+Tree");
                Func<string, string> uid = part => "UID/RemoteFile/ALL//" + part + ".cgr.cgr?Nickname=" + part + ".cgr";
                Func<string[], string[]> urls = parts => parts.Select(p => "http://127.0.0.1:" + fx.PortalPort + "/pprwsdownload/start?URL=" + Uri.EscapeDataString(uid(p))).ToArray();
                string menu = Post(browser, "_action", tree + "select|" + uid("bolt"));
                Assert.Contains("|LoadInPerformed\"><img src=\"http://127.0.0.1:" + fx.PortalPort + "/file/resources/graphic/I_CMD_PNRLoad3DViewer.gif\" alt=\"\"> Load in viewer</button>", menu);
                // With an empty viewer, a .cgr offers only Load, and a .txt offers neither action.
                Assert.DoesNotContain("Add in viewer", menu);
                Assert.DoesNotContain("Load in viewer", Post(browser, "_action", tree + "select|UID/RemoteFile/ALL//plan.txt.txt?Nickname=plan.txt"));

                Post(browser, "_action", tree + "menu|" + uid("bolt") + "|LoadInPerformed");
                Assert.Equal(urls(new[] { "bolt" }), Documents(browser.GetStringAsync("html/?window=viewer").Result));
                // Once the viewer holds bolt, the menu also offers Add. Load then replaces bolt
                // with nut, and Add appends washer.
                Assert.Contains("Add in viewer", Post(browser, "_action", tree + "menu|" + uid("nut") + "|LoadInPerformed"));
                Post(browser, "_action", tree + "menu|" + uid("washer") + "|AddInPerformed");
                Assert.Equal(urls(new[] { "nut", "washer" }), Documents(browser.GetStringAsync("html/?window=viewer").Result));
                // A viewer bookmark activated: the documents it lists loaded.
                File.WriteAllText(Path.Combine(fx.Files, "views.wvb3d"), "<BOOKMARKEDUIDS number=\"2\"><UID value=\"" + uid("bolt") + "\"/><UID value=\"" + uid("washer") + "\"/></BOOKMARKEDUIDS>");
                // A second expand lists the bookmark file written after the first one.
                Post(browser, "_action", tree + "expand|UID/RemoteFile/default/root.DEFAULTTREEROOT?Nickname=Remote+File+Tree");
                Post(browser, "_action", tree + "menu|UID/RemoteFile/ALL//views.wvb3d.wvb3d?Nickname=views.wvb3d|activateBookmarkPerformed");
                Assert.Equal(urls(new[] { "bolt", "washer" }), Documents(browser.GetStringAsync("html/?window=viewer").Result));
            }
            finally
            {
                foreach (string part in new[] { "bolt.cgr", "nut.cgr", "washer.cgr", "views.wvb3d" })
                    File.Delete(Path.Combine(fx.Files, part));
            }
        }

        [Fact]
        public void ViewerShowsWhyItsAdapterDidNotStartAndStaysEmpty()
        {
            fx.ResetSettings("not-wonder");
            using HttpClient browser = fx.Browser();
            var last = new LastSession();
            CATServletManager.addRequestListener(last);
            try { browser.GetStringAsync("html/LORDELOR3DViewerWidget").Wait(); }
            finally { CATServletManager.removeRequestListener(last); }
            Widget.Send(last.Session, new LORDELOR3DVOpenDocsNotification(null, new[] { LORDELOR3DVOpenDocsNotification.OPEN_DOC, "UID/RemoteFile/ALL//readme.txt.txt" }));
            string page = browser.GetStringAsync("html/").Result;
            // The reason LogonRefused is shown with the message, and no document reaches the
            // viewer.
            Assert.Contains("<div class=\"msgtext\">The documents of Remote files could not be opened in the 3D viewer.<br>The adapter could not be started.<br>", page);
            Assert.Contains("(LogonRefused)", page);
            Assert.Empty(Documents(page));
        }

        [Fact]
        public void SettingsScreensKeepTheirValuesAndTheLocalTreeListsTheSharedFolder()
        {
            using HttpClient browser = fx.Browser();
            Assert.Equal(new[] { "Delete", "Default" }, Toolbar(browser.GetStringAsync("html/LORDELOR3DViewerSettings").Result));
            // [^1] takes the last cell, the newly added row.
            Assert.Equal("STEP", Cells(Post(browser, "/main/LORDELOR3DViewerSettings/qType", "STEP", "_action", "/main/LORDELOR3DViewerSettings/tEdit|Activate"))[^1]);
            // A new session's services already list STEP, so the row was saved.
            Assert.Contains("STEP", LORDELORViewerServices.getListOfSupported3DExtensions(new CATSession("tester", new CATEnvironment())).toArray());
            // The defaults are a list the model reads back.
            string[] defaults = Cells(Post(browser, "_action", "/main/LORDELOR3DViewerSettings/settings|toolbar|bt_Default"));
            // Default restores the list, so STEP is gone from it.
            Assert.Equal(new[] { "PRODUCTROOTCLASS", "PART_LIST", "CATPART" }, defaults.Take(3));
            Assert.DoesNotContain("STEP", defaults);

            Assert.Equal(new[] { "Delete", "Default" }, Toolbar(browser.GetStringAsync("html/LORDELOROpenCMDSettings").Result));
            Post(browser, "/main/LORDELOROpenCMDSettings/qType", "STEP", "_action", "/main/LORDELOROpenCMDSettings/tEdit|Activate");
            using HttpClient other = fx.Browser();
            // A second browser is a second session and sees STEP at the end of the saved list.
            // isAuthorizedType accepts it as "step".
            Assert.Equal(new[] { "PDF", "XLS", "DOC", "PPT", "HTML", "GIF", "TXT", "STEP" }, Cells(other.GetStringAsync("html/LORDELOROpenCMDSettings").Result));
            Assert.True(new ActionAdpaterLORDELOR3DV().isAuthorizedType("step"));
            // The new session reads the defaults, so Default was saved as well.
            Assert.Equal(defaults, Cells(other.GetStringAsync("html/LORDELOR3DViewerSettings").Result));

            string shared = Path.Combine(fx.Root, "shared");
            Directory.CreateDirectory(Path.Combine(shared, "parts"));
            File.WriteAllText(Path.Combine(shared, "bolt.cgr"), "bolt");
            Assert.Equal(new[] { "Save", "Delete", "Undo" }, Toolbar(browser.GetStringAsync("html/LORDELOR3DExplorerSettings").Result));
            Post(browser, "/main/LORDELOR3DExplorerSettings/qPath", shared, "_action", "/main/LORDELOR3DExplorerSettings/tEdit|Activate");
            Post(browser, "_action", "/main/LORDELOR3DExplorerSettings/settings|toolbar|bt_Save");
            Post(browser, "/main/LORDELOR3DExplorerSettings/qPath", "/not/saved", "_action", "/main/LORDELOR3DExplorerSettings/tEdit|Activate");
            // Undo drops the unsaved /not/saved edit and shows the saved path again.
            Assert.Equal(new[] { shared }, Cells(Post(browser, "_action", "/main/LORDELOR3DExplorerSettings/settings|toolbar|bt_Undo")));

            string tree = other.GetStringAsync("html/LORDELOR3DExplorer").Result;
            // Takes the key (n followed by digits) of the collapsed "shared" node from its expand
            // link.
            string key = Regex.Match(tree, "\\|expand\\|(n\\d+)'\\)\">\\+</a> <img[^>]*> <a[^>]*>shared</a>").Groups[1].Value;
            tree = Post(other, "_action", "/main/LORDELOR3DExplorer/_tree|expand|" + key);
            // The order is root label, folder, then its file before its subfolder.
            Assert.Equal(new[] { "Shared directories", "shared", "bolt.cgr", "parts" }, Regex.Matches(tree, "ondblclick=\"[^\"]*\">([^<]*)</a>").Select(m => m.Groups[1].Value));
            foreach (Match icon in Regex.Matches(tree, "<img src=\"([^\"]*)\""))
                Assert.Equal("image/gif", other.GetAsync(WebUtility.HtmlDecode(icon.Groups[1].Value)).Result.Content.Headers.ContentType.MediaType);
        }

        [Fact]
        public void SharedFolderWithAnAmpersandIsSavedAndReadBack()
        {
            using HttpClient browser = fx.Browser();
            // The & must survive form encoding, HTML output and the settings file.
            string shared = Path.Combine(fx.Root, "R&D");
            browser.GetStringAsync("html/LORDELOR3DExplorerSettings").Wait();
            Post(browser, "/main/LORDELOR3DExplorerSettings/qPath", shared, "_action", "/main/LORDELOR3DExplorerSettings/tEdit|Activate");
            Post(browser, "_action", "/main/LORDELOR3DExplorerSettings/settings|toolbar|bt_Save");
            using HttpClient other = fx.Browser();
            Assert.Equal(new[] { shared }, Cells(other.GetStringAsync("html/LORDELOR3DExplorerSettings").Result));
        }

        [Fact]
        public void UpdateAfterDeletingTheEditedRowChangesNoOtherPath()
        {
            using HttpClient browser = fx.Browser();
            browser.GetStringAsync("html/LORDELOR3DExplorerSettings").Wait();
            foreach (string path in new[] { "/a", "/b" })
                Post(browser, "/main/LORDELOR3DExplorerSettings/qPath", path, "_action", "/main/LORDELOR3DExplorerSettings/tEdit|Activate");
            Post(browser, "_action", "/main/LORDELOR3DExplorerSettings/settings|select|0|0");
            Post(browser, "_action", "/main/LORDELOR3DExplorerSettings/settings|toolbar|bt_Delete");
            // Deleting /a, the selected and edited row, leaves Update with no row to change, so /b
            // stays as it was.
            Assert.Equal(new[] { "/b" }, Cells(Post(browser, "/main/LORDELOR3DExplorerSettings/qPath", "/c", "_action", "/main/LORDELOR3DExplorerSettings/tUpdate|Activate")));
        }

        [Fact]
        public void GraphViewerRendersItsAppletAndAnswersItsNodesMenusAndRefresh()
        {
            using HttpClient browser = fx.Browser();
            const string sub = "UID/RemoteFile/ALL//sub.DIRECTORY?Nickname=sub";
            string page = browser.GetStringAsync("html/LORDELORGraphViewer?document=" + Uri.EscapeDataString(sub)).Result;
            Assert.Contains("/file/resources/scripts/CATGraphViewer.js\"></script>", page);
            Assert.Matches("<TABLE ID='viewer\\d+'></TABLE>", page);
            string applet = WebUtility.HtmlDecode(Regex.Match(page, "onload=\"([^\"]*)\"").Groups[1].Value);
            Assert.StartsWith("graphViewerRender(\"viewer", applet);
            Assert.Contains("\"code\",\"com/quavanex/PPRNBGraphApplet/applet/GraphViewerApplet.class\"", applet);
            Assert.Contains("\"parameters\",\"Root=/main/LORDELORGraphViewer/_Graph\"", applet);

            // Load returns the document's node, and Children="true" marks it as expandable.
            Assert.Contains("<Node UID=\"" + sub + "\" Alias=\"sub\" Icon=\"icons/small/I_PNRFavFolder.gif\" Children=\"true\"><Property Name=\"Type\" Value=\"DIRECTORY\"/></Node>", Xml(browser, "Type=Load"));
            string children = Xml(browser, "Type=Expand&UID=" + Uri.EscapeDataString(sub));
            Assert.Equal(new[] { "deeper", "inner.txt", "notes.txt" }, Regex.Matches(children, "Alias=\"([^\"]*)\"").Select(m => m.Groups[1].Value));
            // Each of the three children links back to sub.
            Assert.Equal(3, Regex.Matches(children, "Link=\"" + Regex.Escape(sub) + "\"><Property Name=\"Type\" Value=\"[^\"]*\"/></Node>").Count);

            const string inner = "UID/RemoteFile/ALL//sub/inner.txt.txt?Nickname=inner.txt";
            Assert.Contains("<Menu><Item ID=\"LORDELOR3DVExternalViewer\" Label=\"Open\" Img=\"I_CMD_PNROpen.gif\"/>", Xml(browser, "Type=Menu&UID=" + Uri.EscapeDataString(inner)));
            Assert.DoesNotContain("LORDELOR3DVExternalViewer", Xml(browser, "Type=Menu&UID=" + Uri.EscapeDataString("UID/RemoteFile/ALL//sub/deeper.DIRECTORY?Nickname=deeper")));
            // Menu is asked again for inner.txt right before the launch, whose message carries
            // only the command name.
            Xml(browser, "Type=Menu&UID=" + Uri.EscapeDataString(inner));
            page = Post(browser, "_msg", "/main/LORDELORGraphViewer/_Graph|LaunchCmd_LORDELOR3DVExternalViewer");
            string open = Regex.Match(page, "window.open\\(\"([^\"]*)\"").Groups[1].Value;
            Assert.StartsWith("http://127.0.0.1:" + fx.PortalPort + "/pprwsdownload/start/inner.txt.txt?PortalUID=", open);
            Assert.Equal("inner\n", browser.GetStringAsync(open).Result);

            Assert.Equal("<Response Refresh=\"1\"/>", Xml(browser, "Type=Refresh"));
            Assert.Equal("<Response/>", Xml(browser, "Type=Select&UID=" + Uri.EscapeDataString(sub)));
            // After Select, the next Load marks the node as selected.
            Assert.Contains("Selected=\"true\"", Xml(browser, "Type=Load"));

            using HttpClient other = fx.Browser();
            // A session opened without a document shows the logo instead of a graph.
            Assert.Contains("CATJDialogViewerLogo.jpg", other.GetStringAsync("html/LORDELORGraphViewer").Result);
        }

        [Fact]
        public void ExternalViewerOpensAnObjectOfAnAdapterNotStartedInItsNativeApplication()
        {
            CATSession session = new CATSession("tester", new CATEnvironment());
            const string uid = "UID/LocalFile/default//tmp/notes.txt.txt?Nickname=notes.txt";
            // A bare session with a LocalFile UID gets the native-application command, and its
            // argument is the encoded UID.
            var action = new ActionControlerLORDELOR3DV().getActionController(session, "3DViewerWD", "LORDELOR3DVExternalViewer", new[] { PortalUID.getPortalUID(uid) });
            Assert.Equal("OpenInNativeApplication", action.getCommand());
            Assert.Equal(com.quavanex.lcajnavmessage.utils.EncodeDecodeString.encode(uid), action.getArgs()[0]);
        }
    }
}
