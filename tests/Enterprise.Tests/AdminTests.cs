/*
 * Runs the administration screens through a Portal the way a browser would. Each test opens a
 * fresh portal, loads a screen with Get on "html/<screen>", then sends Post calls to the main
 * window with name/value pairs, usually ending in an "_action" of the form
 * widget-path|event|arguments, and checks the returned HTML with regular expressions. Row and
 * Cells read tables out of that HTML, and their results hold only for the page they were given, so
 * each lookup is taken from the latest response. Some tests also change the server's files, its
 * environment variables or its process state, or start a separate replay process, and they undo
 * those changes in finally blocks.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using com.quavanex.catjsystem;

namespace Enterprise.Tests
{
    /// <summary>The administration screens (part 002) run through the portal, as a browser uses them.</summary>
    public class AdminTests
    {
        private const string Main = "html/?window=main";

        /// <summary>The row of a table whose cell (column 0) shows that text.</summary>
        private static int Row(string page, string table, string text)
        {
            // The match needs the onclick argument "table|select|N|0')" followed by the escaped
            // text as the whole link body, so only column 0 counts and the first matching row
            // wins. For example, a link whose onclick holds
            // "/main/CATJadEnvList/_Content|select|3|0')" and whose text is "Staging" gives 3.
            Match m = Regex.Match(page, Regex.Escape(table) + @"\|select\|(\d+)\|0'\)""[^>]*>" + Regex.Escape(text) + "</a>");
            Assert.True(m.Success, text + " not in " + table);
            return int.Parse(m.Groups[1].Value);
        }

        /// <summary>
        /// Takes each td body with a non-greedy match, joins the bodies with "|", then strips any
        /// tags. So `&lt;td&gt;&lt;a ...&gt;HOST&lt;/a&gt;&lt;/td&gt;&lt;td&gt;alpha&lt;/td&gt;`
        /// becomes "HOST|alpha", and an empty cell shows as two pipes in a row, as in
        /// "Color|string||blue".
        /// </summary>
        private static string Cells(string page) => Regex.Replace(string.Join("|", Regex.Matches(page, "<td>(.*?)</td>").Select(m => m.Groups[1].Value)), "<[^>]*>", "");

        /// <summary>
        /// Makes the login of the process running the tests a member of Administrators and adds
        /// jdoe. Without this PO the administrator options stay hidden, which the hidden-options
        /// test checks.
        /// </summary>
        private static void WriteAdminPO(Portal portal) => portal.Write("resources/po/po.xml",
            "<PO><User id=\"user:me\" login=\"" + System.Environment.UserName + "\" name=\"Me\"/><User id=\"user:jdoe\" login=\"jdoe\" name=\"John Doe\"/>" +
            "<Group id=\"Administrators\"><Member login=\"" + System.Environment.UserName + "\"/></Group></PO>");

        [Fact]
        public void DebugScreenShowsThemesCommandsTracesAndEnvironment()
        {
            using var portal = new Portal();
            CATTrace trace = CATTrace.getTrace("AdminTests.Debug");
            // The trace starts inactive, so clicking its cell must switch it on; the test reads
            // that state in its own process.
            trace.activate(false);
            string page = portal.Get("html/CATJadDebug");
            Assert.Contains("<option value=\"LCANav\" selected>LCANav</option>", page);
            // Both rows are looked up on the first page, before any post replaces it.
            int audit = Row(page, "/main/CATJadDebug/_Commands", "CATJadLicenseAudit");
            int row = Row(page, "/main/CATJadDebug/_Traces", "AdminTests.Debug");
            // A "cell" event on column 0 toggles the trace's checkbox.
            page = portal.Post(Main, "_action", "/main/CATJadDebug/_Traces|cell|" + row + "|0");
            Assert.True(trace.isActivated());
            Assert.Matches("checked onclick=\"return jdgPost\\('/main/CATJadDebug/_Traces\\|cell\\|" + row + "\\|0'\\)", page);
            // The look field is posted in the same request as the Apply action, so the new value
            // is set before the action runs.
            page = portal.Post(Main, "/main/CATJadDebug/_ThemeFrame/_Look", "LCANav", "_action", "/main/CATJadDebug/_ThemeFrame/_Apply|Activate");
            Assert.Contains("CATDialogLook|LCANav", Cells(page));
            // Reloading the themes must not raise a message box.
            page = portal.Post(Main, "_action", "/main/CATJadDebug/_ThemeFrame/_Reload|Activate");
            Assert.DoesNotContain("msgbox type", page);
            // Selecting the audit command's row opens the licence audit screen.
            page = portal.Post(Main, "_action", "/main/CATJadDebug/_Commands|select|" + audit + "|0");
            Assert.Contains("<title>Licence audit</title>", page);
        }

        [Fact]
        public void EnvironmentAndSettingValuesAreListedChangedSavedAndShownAgain()
        {
            using var portal = new Portal();
            // An environment file with two keys, HOST and MODE, which the list and editor show in
            // that order.
            portal.Write("resources/env/Staging.CATEnv", "HOST=alpha\nMODE=test\n");
            string page = portal.Get("html/CATJadEnvList");
            page = portal.Post(Main, "_action", "/main/CATJadEnvList/_Content|select|" + Row(page, "/main/CATJadEnvList/_Content", "Staging") + "|0");
            Assert.Equal("HOST|alpha|MODE|test", Cells(page));
            const string E = "/main/CATJadEnvEditor/_Option";
            // The HOST row (row 0) is selected first, because the Edit toolbar action works on the
            // selected row.
            portal.Post(Main, "_action", E + "/_Content|select|0|0");
            page = portal.Post(Main, "_action", E + "/_Content|toolbar|Edit");
            Assert.Contains("name=\"" + E + "/_Value\" value=\"alpha\"", page);
            portal.Post(Main, E + "/_Value", "beta", "_action", E + "/_Set|Activate");
            string envFile = System.IO.Path.Combine(portal.Root, "resources/env/Staging.CATEnv");
            // Swaps the environment file for a directory of the same name, so the write triggered
            // by OK fails and shows its error.
            System.IO.File.Delete(envFile);
            System.IO.Directory.CreateDirectory(envFile);
            Assert.Contains("write the environment Staging", portal.Post(Main, "_action", "/main/CATJadEnvEditor/_DialogBox|OK"));
            // Once the directory is gone, the same OK succeeds and writes the file.
            System.IO.Directory.Delete(envFile);
            portal.Post(Main, "_action", "/main/CATJadEnvEditor/_DialogBox|OK");
            Assert.Contains("HOST=beta", System.IO.File.ReadAllText(System.IO.Path.Combine(portal.Root, "resources/env/Staging.CATEnv")));
            // Cancel goes back to the list page, and the row of Staging is looked up again on that
            // page.
            page = portal.Post(Main, "_action", "/main/CATJadEnvEditor/_DialogBox|Cancel");
            page = portal.Post(Main, "_action", "/main/CATJadEnvList/_Content|select|" + Row(page, "/main/CATJadEnvList/_Content", "Staging") + "|0");
            Assert.Equal("HOST|beta|MODE|test", Cells(page));

            // Size.type=2 makes Size an integer, while Color has no type line and is listed as a
            // string; the third column is empty for both.
            portal.Write("resources/settings/Prefs.CATSettings", "Color=blue\nSize=12\nSize.type=2\n");
            page = portal.Get("html/CATJadSettingRepository?document=Staging/jdoe/Prefs");
            Assert.Equal("Color|string||blue|Size|integer||12", Cells(page));
            const string S = "/main/CATJadSettingRepository/_Frame";
            // Row 1 is Size, the second entry of the file.
            page = portal.Post(Main, "_action", S + "/_Content|select|1|0");
            Assert.Contains("name=\"" + S + "/_Name\" value=\"Size\"", page);
            portal.Post(Main, S + "/_Value", "14", "_action", S + "/_Set|Activate");
            portal.Post(Main, "_action", S + "/_Save|Activate");
            // The save goes to the user folder under settings, not back to the file the values
            // were read from.
            Assert.Contains("Size=14", System.IO.File.ReadAllText(System.IO.Path.Combine(portal.Root, "resources/settings/user/Prefs.CATSettings")));
            // Refresh reads the saved value back, so 14 must appear.
            page = portal.Post(Main, "_action", S + "/_Refresh|Activate");
            Assert.Equal("Color|string||blue|Size|integer||14", Cells(page));
        }

        [Fact]
        public void AclEditorAddsChangesAndRemovesPrivilegesOfPOUsers()
        {
            using var portal = new Portal();
            const string A = "/main/ACLEditor";
            string page = portal.Get("html/ACLEditor");
            // The option values are the token names, while their labels are shorter ("Read", "Read
            // and write").
            Assert.Contains("<option value=\"Read Access\" selected>Read</option><option value=\"Write Access\">Read and write</option>", page);
            portal.Post(Main, A + "/_sid", "jdoe", A + "/_st", "Read Access", "_action", A + "/_Add|Activate");
            page = portal.Post(Main, A + "/_sid", "asmith", A + "/_st", "Write Access", "_action", A + "/_Add|Activate");
            Assert.Equal("John Doe|Read Access|Anna Smith|Write Access", Cells(page));
            // Adding jdoe again with a new right replaces the entry instead of duplicating it, and
            // the entry moves to the end: Anna Smith now comes first.
            page = portal.Post(Main, A + "/_sid", "jdoe", A + "/_st", "Write Access", "_action", A + "/_Add|Activate");
            Assert.Equal("Anna Smith|Write Access|John Doe|Write Access", Cells(page));
            // Row 0 is now Anna Smith; it is selected before the Remove toolbar action.
            portal.Post(Main, "_action", A + "/_list|select|0|0");
            page = portal.Post(Main, "_action", A + "/_list|toolbar|Remove");
            Assert.Equal("John Doe|Write Access", Cells(page));
            // An unknown login gives an error and leaves the list as it was.
            page = portal.Post(Main, A + "/_sid", "nobody", "_action", A + "/_Add|Activate");
            Assert.Contains("User [nobody] not found", page);
            Assert.Equal("John Doe|Write Access", Cells(page));
            // A group is accepted as well, and its name cell begins with a space.
            page = portal.Post(Main, A + "/_sid", "Designers", A + "/_st", "Read Access", "_action", A + "/_Add|Activate");
            Assert.Equal("John Doe|Write Access| Designers|Read Access", Cells(page));
            CATSession session = portal.Session();
            // Sets, in process and under a lock on the session object, the two tokens the row menu
            // offers; the menu post below picks "Write Access" from them.
            lock (session)
                ((com.quavanex.catjsystem.catjsyadmin.CATACLEditor) com.quavanex.catjdialog.CATSessionManager.getSessionManager(session).getMainWindow().getCurrentDocument())
                    .setTokens(new[] { CATSecurityToken.get("Read Access"), CATSecurityToken.get("Write Access") });
            portal.Post(Main, "_action", A + "/_list|select|1|0");
            // A "menu" event on row 1, column 0, choosing "Write Access" changes the group's
            // right.
            page = portal.Post(Main, "_action", A + "/_list|menu|1|0|Write Access");
            Assert.Equal("John Doe|Write Access| Designers|Write Access", Cells(page));
            portal.Post(Main, "_action", A + "/_list|select|1|0");
            // Row 1 is selected again so that Remove takes the group.
            page = portal.Post(Main, "_action", A + "/_list|toolbar|Remove");
            Assert.Equal("John Doe|Write Access", Cells(page));
        }

        [Fact]
        public void LicenceScreensShowEveryProductRefused()
        {
            // The product file lists W3N before LCN; the licence screen lists them sorted.
            string products = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(products, "W3N.prd\nLCN.prd\n");
            // Port 0 lets the system choose a free port, and server.Port gives it back for the
            // environment variable.
            using var server = new Licenses.Server.LicenseServer(0, products);
            // The portal finds the licence server through this variable, which is cleared in
            // finally so other tests don't see it.
            System.Environment.SetEnvironmentVariable("CATLicenseServer", "127.0.0.1:" + server.Port);
            try
            {
                using var portal = new Portal();
                string page = portal.Get("html/CATJadLicense");
                // Links are stripped but the checkbox inputs are kept; none is checked, since the
                // server grants nothing.
                Assert.Equal("<input type=\"checkbox\" onclick=\"return jdgPost('/main/CATJadLicense/_Option/_Table|cell|0|0')\">LCN.prd|<input type=\"checkbox\" onclick=\"return jdgPost('/main/CATJadLicense/_Option/_Table|cell|1|0')\">W3N.prd",
                    Regex.Replace(string.Join("|", Regex.Matches(page, "<td>(.*?)</td>").Select(m => m.Groups[1].Value)), "<a [^>]*>|</a>", ""));
                page = portal.Post(Main, "_action", "/main/CATJadLicense/_Box|Apply");
                Assert.DoesNotContain("checked", page);
                portal.Get("html/CATJadLicenseAudit");
                // A listed product and an unknown one are both reported as not authorized.
                foreach (string product in new[] { "W3N.prd", "Unknown.prd" })
                {
                    page = portal.Post(Main, "/main/CATJadLicenseAudit/_Box/_Field", product, "_action", "/main/CATJadLicenseAudit/_Box/_Audit|Activate");
                    Assert.Contains("_Status\">Not Authorized</span>", page);
                }
                var window = new com.quavanex.catjdialog.CATDocumentManager(CATSession.getCurrentSession(), "licences");
                // Asking for one licence of W3N through the dialog services must throw CATError.
                Assert.Throws<CATError>(() => com.quavanex.catjdialog.CATJDialogServices.checkLicenses(window, new[] { "W3N.prd" }, new[] { 1 }));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("CATLicenseServer", null);
            }
        }

        [Fact]
        public void OptionScreensOpenWithTheirFieldsAndSave()
        {
            using var portal = new Portal();
            // The administrator PO is needed for the SSOConfig fields to be shown at all.
            WriteAdminPO(portal);
            const string O = "/main/CATJadOptions/_jadOptions";
            string page = portal.Get("html/CATJadOptions?document=SSOConfig");
            Assert.Contains("Options (administration)", page);
            const string F = O + "/_optionsFrame/SSOConfig/_Option";
            Assert.Contains("name=\"" + F + "/_CATLoginCookiePath\" value=\"\"", page);
            string ssoFile = System.IO.Path.Combine(portal.Root, "resources/settings/SSOConfig.CATSettings");
            // A directory takes the place of the settings file so that OK reports "Save Failed".
            System.IO.Directory.CreateDirectory(ssoFile);
            // The field is posted without an action; it is only kept until the OK that follows.
            portal.Post(Main, F + "/_CATLoginCookieDomain", "example.org");
            Assert.Contains("Save Failed", portal.Post(Main, "_action", O + "|OK"));
            System.IO.Directory.Delete(ssoFile);
            page = portal.Post(Main, F + "/_CATLoginCookieDomain", "example.com", F + "/_CATLoginCookieMaxAge", "3600");
            // The page after the field posts shows the Save button bound to OK.
            Assert.Contains(O + "|OK\">Save</button>", page);
            portal.Post(Main, "_action", O + "|OK");
            string sso = System.IO.File.ReadAllText(System.IO.Path.Combine(portal.Root, "resources/settings/SSOConfig.CATSettings"));
            Assert.Contains("CATLoginCookieDomain=example.com", sso);
            Assert.Contains("CATLoginCookieMaxAge=3600", sso);

            // A category is expanded before its child can be selected.
            portal.Post(Main, "_action", O + "/_categoryTree|expand|/Administration");
            page = portal.Post(Main, "_action", O + "/_categoryTree|select|/Administration/Java plug-in");
            const string J = O + "/_optionsFrame/LORDELORNavigator/_Option";
            Assert.Contains("name=\"" + J + "/_installerIElocation\"", page);
            portal.Post(Main, J + "/_installerIElocation", "http://127.0.0.1/plugin.exe");
            portal.Post(Main, "_action", O + "/_categoryTree|expand|/Display");
            page = portal.Post(Main, "_action", O + "/_categoryTree|select|/Display/Tables");
            const string T = O + "/_optionsFrame/CATJadTablePrefs/_Option";
            Assert.Contains("<option value=\"Cut the text\">Cut the text</option>", page);
            // Two combos are set in one post; the Apply below writes them together with the
            // toolbar policy.
            portal.Post(Main, T + "/_TruncateCB", "Cut the text", T + "/_ToolbarPolicyCB", "Never");
            page = portal.Post(Main, "_action", O + "/_categoryTree|select|/Display/Toolbars");
            const string B = O + "/_optionsFrame/CATJadToolbarPrefs/_Option";
            portal.Post(Main, B + "/_PolicyCB", "Text only", "_action", O + "|Apply");
            string prefs = System.IO.File.ReadAllText(System.IO.Path.Combine(portal.Root, "resources/settings/CATJDialogPrefs.CATSettings"));
            // "Cut the text" is stored as CellTruncatePolicy=1, "Never" as
            // TableToolbarDisplayPolicy=1 and "Text only" as ToolbarDisplayPolicy=3.
            Assert.Contains("CellTruncatePolicy=1", prefs);
            Assert.Contains("TableToolbarDisplayPolicy=1", prefs);
            Assert.Contains("ToolbarDisplayPolicy=3", prefs);
            // The colon of the URL is written with a backslash before it, as in a Java properties
            // file.
            Assert.Contains("JavaPluginConfigInstallerIE=http\\://127.0.0.1/plugin.exe", System.IO.File.ReadAllText(System.IO.Path.Combine(portal.Root, "resources/settings/LORDELORNavigator.CATSettings")));

            page = portal.Get("html/CATJdgQuickbarSetup");
            Assert.Contains("/main/CATJdgQuickbarSetup/_Wizard/Commands/_EnvTable", page);
            // The wizard's first step shows exactly these three buttons, in this order.
            Assert.Equal(new[] { "Previous", "Next", "Cancel" }, Regex.Matches(page, "_Wizard\\|(\\w+)\">").Select(m => m.Groups[1].Value));
            page = portal.Post(Main, "_action", "/main/CATJdgQuickbarSetup/_Wizard|Next");
            Assert.Contains("The quick bar is set up.", page);
            // A second Next ends the wizard and leaves a page with an empty title.
            page = portal.Post(Main, "_action", "/main/CATJdgQuickbarSetup/_Wizard|Next");
            Assert.Contains("<title></title>", page);
        }

        [Fact]
        public void OptionsForAdministratorsStayHiddenFromOtherUsers()
        {
            using var portal = new Portal();
            // No administrator PO is written here, so the current user isn't an administrator.
            string page = portal.Get("html/CATJadOptions?document=SSOConfig");
            Assert.DoesNotContain("_CATLoginCookieDomain", page);
            Assert.DoesNotContain(">Administration</a>", page);
            Assert.Contains(">Display</a>", page);
            // The icon URL is HTML-decoded before it is fetched directly with the portal's HTTP
            // client.
            string icon = System.Net.WebUtility.HtmlDecode(Regex.Match(page, "<img src=\"([^\"]*/Folder)\"").Groups[1].Value);
            Assert.Equal("image/gif", portal.Browser.GetAsync(icon).Result.Content.Headers.ContentType.MediaType);
            // Opening SSOConfig directly as a screen is refused as well.
            page = portal.Get("html/SSOConfig");
            Assert.Contains("No document SSOConfig", page);
            Assert.DoesNotContain("_CATLoginCookieDomain", page);
            Assert.DoesNotContain("/html/SSOConfig\"", portal.Get("portal"));
        }

        [Fact]
        public void PortalConfigurationGeneratesTheWorkplacesIntoTheResultFolder()
        {
            using var portal = new Portal();
            string result = System.IO.Path.Combine(portal.Root, "generated");
            // The configuration screen is open only while this variable is set; finally clears it
            // again.
            System.Environment.SetEnvironmentVariable("CATEnableIFrame", "1");
            try
            {
                const string P = "/main/PortalConfig";
                string page = portal.Get("html/PortalConfig");
                // Two rows are preselected when the screen opens.
                Assert.Equal(2, Regex.Matches(page, "class=\"row selected\"").Count);
                // The output folder, WPS server and application port are posted together with the
                // Deploy action.
                page = portal.Post(Main, P + "/_txtFResultOutput", result, P + "/_WPS/_txtFWPSServer", "wps.example", P + "/_App/_txtFAppPort", "9080", "_action", P + "/_Deploy|Activate");
                Assert.Contains("<title>Workplaces generated</title>", page);
                Assert.Contains("Written " + System.IO.Path.Combine(result, "Administration.xml"), page);
                Assert.Contains("2 WPS workplaces generated", page);
                // The generated workplace links use the application port that was posted, 9080.
                Assert.Contains("<value>http://127.0.0.1:9080/html/CATJadEnvList</value>", System.IO.File.ReadAllText(System.IO.Path.Combine(result, "Administration.xml")));
                Assert.Contains("-url \"http://wps.example/wps/config\"", System.IO.File.ReadAllText(System.IO.Path.Combine(result, "deployWPS.sh")));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("CATEnableIFrame", null);
            }
        }

        [Fact]
        public void PortalConfigurationIsClosedWhenIFramesAreOff()
        {
            using var portal = new Portal();
            string page = portal.Get("html/PortalConfig");
            // Without the variable the screen shows only the message and none of its fields.
            Assert.Contains("IFrame mode is desactivated", page);
            Assert.DoesNotContain("_txtFResultOutput", page);
        }
        /// <summary>Runs the CATJRunOdt line of a generated ODT script through the launcher, from its FunctionTests folder.</summary>
        private static (int, string) RunOdtScript(string functionTests, string name)
        {
            // Single throws unless the script has exactly one line starting with "CATJRunOdt ".
            string line = System.IO.File.ReadAllLines(System.IO.Path.Combine(functionTests, "TestCases", name + ".sh")).Single(l => l.StartsWith("CATJRunOdt "));
            // The launcher runs from the FunctionTests folder, so the relative paths in the script
            // resolve there.
            var start = new System.Diagnostics.ProcessStartInfo("dotnet") { WorkingDirectory = functionTests, RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Enterprise.dll"));
            start.ArgumentList.Add("com.quavanex.catjsystem.catjsyodt.CATJRunOdt");
            // There is no quoting: each space-separated word becomes one argument.
            foreach (string arg in line.Substring("CATJRunOdt ".Length).Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
                start.ArgumentList.Add(arg);
            // The replay reads its input files from InputData under the working folder.
            start.Environment["ADL_ODT_IN"] = "InputData";
            using var process = System.Diagnostics.Process.Start(start);
            // Both outputs are read to the end before waiting, and they are returned together so a
            // failed assertion shows them.
            string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }

        [Fact]
        public void RequestsOdtRecordsThePagesUsedAndItsScriptReplaysThem()
        {
            using var portal = new Portal();
            portal.Write("resources/env/Staging.CATEnv", "HOST=alpha\n");
            string workspace = System.IO.Path.Combine(portal.Root, "ws");
            // The IdentityCard folder makes App.tst a framework of the workspace, the name the
            // next step posts.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(workspace, "App.tst", "IdentityCard"));
            const string W = "/main/CATCreateRequestsODT/_Wizard";
            portal.Get("html/CATCreateRequestsODT");
            portal.Post(Main, W + "/Workspace/_Workspace", workspace, "_action", W + "|Next");
            portal.Post(Main, W + "/Framework/_FrameworkList", "App.tst", W + "/Framework/_ODTName", "EnvList", "_action", W + "|Next");
            // The third step sums up the ODT about to be created.
            Assert.Contains("The ODT to create: EnvList", portal.Post(Main, "_action", W + "|Next"));
            portal.Post(Main, "_action", W + "|Next");
            string functionTests = System.IO.Path.Combine(workspace, "App.tst", "FunctionTests");
            // The generated script replays the recorded requests from EnvList.script.
            Assert.Contains("CATJRunOdt com.quavanex.catjsystem.catjsyadmin.CATRequestsReplay EnvList.script", System.IO.File.ReadAllText(System.IO.Path.Combine(functionTests, "TestCases", "EnvList.sh")));
            // Recording adds a control window, Window1.
            Assert.Contains("ODTRequestsControl", portal.Get("html/?window=Window1"));

            string page = portal.Get("html/CATJadEnvList");
            portal.Post(Main, "_action", "/main/CATJadEnvList/_Content|select|" + Row(page, "/main/CATJadEnvList/_Content", "Staging") + "|0");
            string script = System.IO.File.ReadAllText(System.IO.Path.Combine(functionTests, "InputData", "EnvList.script"));
            // The GET of the list and the row select are recorded as two requests.
            Assert.Equal(2, Regex.Matches(script, "^Request ", RegexOptions.Multiline).Count);

            // Replaying against the unchanged environment passes.
            var (rc, output) = RunOdtScript(functionTests, "EnvList");
            Assert.True(rc == 0, output);
            Assert.Contains("r2 (html /): OK", output);
            // Changing HOST changes the answer to the second request, so the replay must fail with
            // exit code 1 and show the page it got.
            portal.Write("resources/env/Staging.CATEnv", "HOST=gamma\n");
            (rc, output) = RunOdtScript(functionTests, "EnvList");
            Assert.Equal(1, rc);
            Assert.Contains("r2 (html /): the answer differs", output);
            Assert.Contains("replayed: <tr class=\"row\"><td><a href=\"#\" onclick=\"return jdgPost('/main/CATJadEnvEditor/_Option/_Content|select|0|0')\" ondblclick=\"return jdgPost('/main/CATJadEnvEditor/_Option/_Content|activate|0|0')\">HOST</a></td><td><a href=\"#\" onclick=\"return jdgPost('/main/CATJadEnvEditor/_Option/_Content|select|0|1')\" ondblclick=\"return jdgPost('/main/CATJadEnvEditor/_Option/_Content|activate|0|1')\">gamma</a></td></tr>", output);
        }

        [Fact]
        public void CreateOdtRecordsTheWindowToAJdrThatReplaysUntilAWidgetIsMissing()
        {
            using var portal = new Portal();
            string workspace = System.IO.Path.Combine(portal.Root, "ws");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(workspace, "App.tst", "IdentityCard"));
            const string W = "/main/CreateODT2/_Wizard";
            portal.Get("html/CreateODT2");
            portal.Post(Main, W + "/Workspace/_Workspace", workspace, "_action", W + "|Next");
            portal.Post(Main, "_action", W + "|Next");
            // Setting ExternWidgetPaths to 1 puts widget paths in Acl.paths, where the recorded
            // events refer to them as @1.
            portal.Post(Main, W + "/ODT/_ODTName", "Acl", W + "/ODT/_ExternWidgetPaths", "1", "_action", W + "|Next");
            portal.Post(Main, "_action", W + "|Next");
            portal.Post(Main, "_action", W + "|Next");
            string functionTests = System.IO.Path.Combine(workspace, "App.tst", "FunctionTests");
            Assert.Contains("CATJRunOdt com.quavanex.catjdialog.CATReplay Acl.jdr", System.IO.File.ReadAllText(System.IO.Path.Combine(functionTests, "TestCases", "Acl.sh")));
            portal.Get("html/ACLEditor");
            // These requests are recorded into Acl.jdr while the ODT is open.
            portal.Post(Main, "/main/ACLEditor/_sid", "jdoe", "_action", "/main/ACLEditor/_Add|Activate");
            Assert.Contains("@1=/main/ACLEditor/_sid", System.IO.File.ReadAllText(System.IO.Path.Combine(functionTests, "InputData", "Acl.paths")));

            var (rc, output) = RunOdtScript(functionTests, "Acl");
            Assert.True(rc == 0, output);
            Assert.Contains("Acl.jdr replayed, 2 events", output);
            // A copy of the dialog with _sid renamed to _user is written under the portal root, so
            // the replay no longer finds the recorded widget.
            portal.Write("resources/dialog/ACLEditor.XMLDlg", System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "resources/dialog/ACLEditor.XMLDlg")).Replace("name=\"_sid\"", "name=\"_user\""));
            (rc, output) = RunOdtScript(functionTests, "Acl");
            Assert.Equal(1, rc);
            Assert.Contains("widget [/main/ACLEditor/_sid] is not shown", output);
        }
        [Fact]
        public void CreateOdtListsNoFrameworkOfAWorkspaceThatIsNotThere()
        {
            using var portal = new Portal();
            const string W = "/main/CreateODT2/_Wizard";
            portal.Get("html/CreateODT2");
            // The workspace folder doesn't exist; the wizard must still go on to the framework
            // step without a message box.
            string page = portal.Post(Main, W + "/Workspace/_Workspace", System.IO.Path.Combine(portal.Root, "ws"), "_action", W + "|Next");
            Assert.DoesNotContain("msgbox type", page);
            Assert.Contains(W + "/Framework/_FrameworkList", page);
        }

        /// <summary>
        /// The database connection comes from environment variables when they are set, otherwise
        /// from these defaults.
        /// </summary>
        private static string Env(string name, string value) => System.Environment.GetEnvironmentVariable(name) ?? value;

        [Fact]
        public void EventLogLogsRequestsToMariaDBAndTheQueryReportsThem()
        {
            using var portal = new Portal();
            // A name unique to this run, so rows logged by other runs in the same database can't
            // match the query.
            string marker = "Evt" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            // A dialog with that name lets "html/<marker>" be served and logged.
            portal.Write("resources/dialog/" + marker + ".XMLDlg", "<Dialog title=\"Marker\"/>");
            const string E = "/main/CATJadEventLog", D = E + "/_Database", Q = "/main/CATJadEventLogQuery";
            portal.Get("html/CATJadEventLog");
            portal.Post(Main, D + "/_dbURL", "jdbc:mariadb://" + Env("DBHost", "127.0.0.1") + ":" + Env("DBPort", "3306") + "/" + Env("DSName", "enterprise"),
                D + "/_dbUser", Env("DBUser", "enterprise"), D + "/_dbPassword", Env("DBPassword", "enterprise"), "_action", D + "/_SetDriver|Activate");
            // Once logging has started, the finally block stops it even when an assertion fails.
            string page = portal.Post(Main, "_action", E + "/_Start|Activate");
            try
            {
                // The Start button is disabled while logging runs.
                Assert.Contains("value=\"" + E + "/_Start|Activate\" disabled>", page);
                // Two requests to the marker page must give two rows.
                portal.Get("html/" + marker);
                portal.Get("html/" + marker);
                Assert.Contains(">html</a>", portal.Get("html/CATJadEventLog"));
                page = portal.Get("html/CATJadEventLogQuery");
                // Report reassigns the outer page, so each Row lookup inside it reads the latest
                // response.
                string Report(string text)
                {
                    // Text is chosen as the filter column, then the value is set and the query
                    // run.
                    portal.Post(Main, "_action", Q + "/_SelectTable|cell|" + Row(page, Q + "/_SelectTable", "Text") + "|0");
                    page = portal.Post(Main, Q + "/_Edit/_SelectValue", text, "_action", Q + "/_Edit/_Set|Activate");
                    page = portal.Post(Main, "_action", Q + "/_Query|Activate");
                    // The link's "&amp;" is turned back into "&" before it is requested.
                    string link = Regex.Match(page, "class=\"weblink\" href=\"([^\"]*)\"").Groups[1].Value.Replace("&amp;", "&");
                    // The leading "/" of the value appears as %2F in the link.
                    Assert.Contains("select.Text.eq=%2F" + text.Substring(1), link);
                    var answer = portal.Browser.GetAsync(link).Result;
                    Assert.Equal("application/vnd.ms-excel", answer.Content.Headers.ContentType.MediaType);
                    // Line ends are normalized so the expected text can use "\n".
                    return answer.Content.ReadAsStringAsync().Result.Replace("\r\n", "\n");
                }
                // Name, Text and Status are chosen in this order, which is the column order of the
                // report.
                portal.Post(Main, "_action", Q + "/_ReturnTable|cell|" + Row(page, Q + "/_ReturnTable", "Name") + "|0");
                portal.Post(Main, "_action", Q + "/_ReturnTable|cell|" + Row(page, Q + "/_ReturnTable", "Text") + "|0");
                portal.Post(Main, "_action", Q + "/_ReturnTable|cell|" + Row(page, Q + "/_ReturnTable", "Status") + "|0");
                Assert.Equal("Name\tText\tStatus\nhtml\t/" + marker + "\t200\nhtml\t/" + marker + "\t200\n", Report("/" + marker));
                // A value that matches no request gives only the header line.
                Assert.Equal("Name\tText\tStatus\n", Report("/" + marker + "-none"));
            }
            finally
            {
                // The event log screen is opened again because Stop belongs to it and not to the
                // query screen that is current.
                portal.Get("html/CATJadEventLog");
                portal.Post(Main, "_action", E + "/_Stop|Activate");
            }
        }
    }
}
