/*
 * Exercises the catjsystem runtime through its public calls. The areas covered are environment
 * lookup, catalog messages behind errors, traces and monitors switched by the CATTrace and
 * CATTraceLevel process variables, settings repositories saved under an install path, file search
 * over several roots, and XML node and XML-application mapping. Some tests set process variables
 * or replace java.lang.System.err, and they put them back in finally blocks. The file tests work
 * in fresh temporary directories, which they delete when they end.
 */
using Xunit;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace Enterprise.Tests
{
    public class CatjsystemTests
    {
        /// <summary>
        /// Runs the action with err pointed at an in-memory buffer, and returns what was written,
        /// decoded as UTF-8. The PrintStream is created with autoflush on, so println output
        /// reaches the buffer before it is read. The finally block restores the old err even when
        /// the action throws.
        /// </summary>
        private static string CaptureErr(System.Action action)
        {
            var old = java.lang.System.err;
            var bytes = new java.io.ByteArrayOutputStream();
            java.lang.System.setErr(new java.io.PrintStream(bytes, true));
            try { action(); }
            finally { java.lang.System.setErr(old); }
            return bytes.toString("UTF-8");
        }

        private static string TempDir()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call makes its own
            // directory and tests cannot see one another's files.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "catjsystem-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void EnvironmentValueComesFromTheProcessElseTheDefault()
        {
            // The session environment is expected to read process variables at lookup time: "none"
            // before the variable exists, then "from-process" after it is set.
            CATEnvironment env = CATSession.getCurrentSession().getEnv();
            Assert.Equal("none", env.getValue("CATJSY_TEST_VALUE", "none"));
            System.Environment.SetEnvironmentVariable("CATJSY_TEST_VALUE", "from-process");
            try
            {
                Assert.Equal("from-process", env.getValue("CATJSY_TEST_VALUE", "none"));
                // An environment built under the same name takes its own setValue over the process
                // value, without changing what the session environment returns.
                var own = new CATEnvironment(env.getName());
                own.setValue("CATJSY_TEST_VALUE", "set");
                Assert.Equal("set", own.getValue("CATJSY_TEST_VALUE", "none"));
                Assert.Equal("from-process", env.getValue("CATJSY_TEST_VALUE", "none"));
            }
            finally { System.Environment.SetEnvironmentVariable("CATJSY_TEST_VALUE", null); }
            // The session's CATInstallPath must hold resources/msgcatalog, which the catalog test
            // below reads.
            Assert.True(System.IO.Directory.Exists(System.IO.Path.Combine(env.getValue("CATInstallPath", null), "resources", "msgcatalog")));
        }

        [Fact]
        public void ErrorMessageComesFromTheShippedCatalog()
        {
            // The message is looked up by catalog name and key in the shipped catalog.
            var error = new com.quavanex.PPRNBbase.exception.CATPPRWidgetError("DocumentCreate", "no_document_selected");
            Assert.Equal("No document is selected.", error.getMessage());
            var cause = new java.io.IOException("read failed");
            var wrapped = new com.quavanex.PPRNBbase.exception.CATPPRWidgetError(cause, "DocumentCreate", "no_found_document");
            Assert.Equal("The document to upload is empty or could not be read.", wrapped.getMessage());
            Assert.Same(cause, wrapped.getFatherError());
            // A key the catalog lacks is expected to come back as the message itself.
            Assert.Equal("not_in_catalog", new CATError("DocumentCreate", "not_in_catalog").getMessage());
        }

        [Fact]
        public void TraceIsSwitchedOnAndOff()
        {
            // The list is comma-separated with spaces allowed. "CATJSY.Listed" must match the
            // trace built from "CATJSY" and "Listed", so the two parts are expected to be joined
            // with a dot. The variable is cleared right after construction, so activation is
            // expected to be decided when each trace is made.
            System.Environment.SetEnvironmentVariable("CATTrace", "Other, CATJSY.Listed");
            CATTrace listed, other;
            try
            {
                listed = new CATTrace("CATJSY", "Listed");
                other = new CATTrace("CATJSY.Unlisted");
            }
            finally { System.Environment.SetEnvironmentVariable("CATTrace", null); }
            Assert.True(listed.isActivated());
            Assert.False(other.isActivated());
            // getTrace returns the registered instance by full name, and getTraces is expected to
            // list inactive names as well.
            Assert.Same(listed, CATTrace.getTrace("CATJSY.Listed"));
            Assert.Contains("CATJSY.Unlisted", CATTrace.getTraces());

            // The manager and the factory are expected to hand out one shared monitor per name.
            // That monitor writes nothing while the trace of that name is off.
            CATIMonitor monitor = CATMonitorManager.get("CATJSY.Unlisted");
            Assert.Same(monitor, CATJSYMonitorFactory.getMonitor("CATJSY.Unlisted"));
            string silent = CaptureErr(() => { other.println("hidden"); monitor.traceText("hidden too"); });
            Assert.Equal("", silent);
            Assert.False(monitor.isTracing(CATIMonitor.TRACE_LEVEL1));

            // Activating whatever getTrace returns is expected to turn on both twin and other. So
            // activation is held per trace name, not per instance.
            var twin = new CATTrace("CATJSY.Unlisted");
            CATTrace.getTrace("CATJSY.Unlisted").activate(true);
            Assert.True(twin.isActivated());
            // Output is expected as "[name] message", and a traced exception as its Java class
            // name and message.
            string shown = CaptureErr(() => { other.println("shown"); monitor.traceException("failed", new java.io.IOException("boom")); });
            Assert.Contains("[CATJSY.Unlisted] shown", shown);
            Assert.Contains("[CATJSY.Unlisted] failed", shown);
            Assert.Contains("java.io.IOException: boom", shown);
            Assert.True(monitor.isTracing(CATIMonitor.TRACE_LEVEL1));

            // Switching off through any instance of the name silences it again.
            other.activate(false);
            Assert.Equal("", CaptureErr(() => other.println("hidden again")));
        }

        [Fact]
        public void TraceLevelActivatesDetailedTraces()
        {
            // With CATTraceLevel at 5, a trace made for level 5 is on and one for level 6 is off.
            // A trace made without a level is not switched on by the level variable.
            System.Environment.SetEnvironmentVariable("CATTraceLevel", "5");
            try
            {
                Assert.True(CATTrace.getNewTrace(CATTrace.Level._5, "CATJSY.Level5").isActivated());
                Assert.False(CATTrace.getNewTrace(CATTrace.Level._6, "CATJSY.Level6").isActivated());
                Assert.False(new CATTrace("CATJSY.NoLevel").isActivated());
            }
            finally { System.Environment.SetEnvironmentVariable("CATTraceLevel", null); }
        }

        [Fact]
        public void SettingIsSavedAndReadBack()
        {
            string root = TempDir();
            var env = new CATEnvironment();
            // Two roots are joined with ':'. The file existence check shows that saveRepo writes
            // to resources/settings/<repo>.CATSettings under the first root.
            env.setValue("CATInstallPath", root + ":" + System.IO.Path.GetTempPath());
            var admin = new CATSetting(env, true);
            // An absent key gives the default, here 8.
            Assert.Equal(8, admin.getInt("FavoritesAvailableRoot", "NextRoot", 8));
            admin.setInt("FavoritesAvailableRoot", "NextRoot", 9);
            // The read-back below checks that a value containing " = " survives the save.
            admin.setString("FavoritesAvailableRoot", "Owner", "admin = root", 0);
            admin.setBoolean("FavoritesAvailableRoot", "Locked", true, 1);
            admin.saveRepo("FavoritesAvailableRoot");
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(root, "resources", "settings", "FavoritesAvailableRoot.CATSettings")));

            var again = new CATSetting(env, true);
            Assert.Equal(9, again.getInt("FavoritesAvailableRoot", "NextRoot", 8));
            Assert.Equal("admin = root", again.getString("FavoritesAvailableRoot", "Owner", null));

            // A user setting is expected to see the admin's 9 until it saves its own 12. After
            // that, new user settings read 12 while new admin settings still read 9.
            var user = new CATSetting(env, false);
            Assert.Equal(9, user.getInt("FavoritesAvailableRoot", "NextRoot", 8));
            user.setInt("FavoritesAvailableRoot", "NextRoot", 12, 0);
            user.saveRepo("FavoritesAvailableRoot");
            Assert.Equal(12, new CATSetting(env, false).getInt("FavoritesAvailableRoot", "NextRoot", 8));
            Assert.Equal(9, new CATSetting(env, true).getInt("FavoritesAvailableRoot", "NextRoot", 8));
            Assert.True(user.getBoolean("FavoritesAvailableRoot", "Locked", false));
            // Locked was set by the admin with 1 as the last argument, and the user's attempt to
            // change it is expected to throw. The user's setInt on NextRoot with 0 went through.
            Assert.Throws<com.quavanex.catjsystem.catjsysetting.CATSettingException>(() => user.setBoolean("FavoritesAvailableRoot", "Locked", false, 0));
            System.IO.Directory.Delete(root, true);
        }

        [Fact]
        public void SettingValueOfAnotherTypeIsReported()
        {
            string root = TempDir();
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(root, "resources", "settings"));
            // A stored value that is not an integer is expected to make getInt throw rather than
            // fall back to the default 0.
            System.IO.File.WriteAllText(System.IO.Path.Combine(root, "resources", "settings", "Repo.CATSettings"), "Count=many\n");
            var env = new CATEnvironment();
            env.setValue("CATInstallPath", root);
            Assert.Throws<com.quavanex.catjsystem.catjsysetting.CATSettingException>(() => new CATSetting(env, true).getInt("Repo", "Count", 0));
            System.IO.Directory.Delete(root, true);
        }

        [Fact]
        public void SearchesFilesUnderSeveralRoots()
        {
            string a = TempDir(), b = TempDir();
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(a, "resources", "credentials"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b, "resources", "credentials"));
            System.IO.File.WriteAllText(System.IO.Path.Combine(a, "resources", "credentials", "PDM.credentialSet"), "a");
            System.IO.File.WriteAllText(System.IO.Path.Combine(b, "resources", "credentials", "PDM.credentialSet"), "b");
            System.IO.File.WriteAllText(System.IO.Path.Combine(b, "resources", "credentials", "LDAP.credentialSet"), "b");
            System.IO.File.WriteAllText(System.IO.Path.Combine(b, "resources", "credentials", "notes.txt"), "b");
            // Here the roots are joined with ';'. Both roots hold PDM.credentialSet, and only b
            // holds LDAP.credentialSet and notes.txt.
            string roots = a + ";" + b;

            // One file per name is expected, sorted by name, taken from the first root that has it
            // (PDM from a). notes.txt is dropped by its extension, which is accepted with or
            // without the leading dot.
            java.io.File[] files = CATUtilities.searchFiles(roots, "resources/credentials/", "credentialSet");
            Assert.Equal(new[] { "LDAP.credentialSet", "PDM.credentialSet" }, System.Array.ConvertAll(files, f => f.getName()));
            Assert.StartsWith(a, files[1].getPath());
            // searchFileNames is expected to strip the extension. The folder is accepted with or
            // without a trailing slash, and searchFile with a leading one.
            Assert.Equal(new[] { "LDAP", "PDM" }, CATUtilities.searchFileNames(roots, "resources/credentials", ".credentialSet"));
            Assert.StartsWith(b, CATUtilities.searchFile(roots, "/resources/credentials/LDAP.credentialSet").getPath());
            Assert.Null(CATUtilities.searchFile(roots, "resources/credentials/none.credentialSet"));
            Assert.Empty(CATUtilities.searchFiles(roots, "resources/none", ".x"));

            // The bytes cover zero, a negative value and printable and control characters, and
            // must survive the encode and decode round trip unchanged.
            sbyte[] data = { 0, -1, 65, 10 };
            Assert.Equal(data, CATUtilities.decodeBinary(CATUtilities.encodeBinary(data)));
            System.IO.Directory.Delete(a, true);
            System.IO.Directory.Delete(b, true);
        }

        [Fact]
        public void XmlNodeIsBuiltReadAndStreamed()
        {
            // Builds a small tree to check the streamed form. The integer attribute is written as
            // "1", quotes and ampersands are escaped in attributes, and '<' is escaped in content.
            // A childless element is self-closing, and no whitespace is added.
            var root = new CATXMLNode("response");
            root.setAttr("version", 1);
            var path = new CATXMLNode("path");
            path.setAttr("name", "a \"b\" & c");
            path.setContent("x < y");
            root.addNode(path);
            root.addChild(new CATXMLNode("empty"));
            var sw = new java.io.StringWriter();
            root.streamNode(sw);
            Assert.Equal("<response version=\"1\"><path name=\"a &quot;b&quot; &amp; c\">x &lt; y</path><empty/></response>", sw.ToString());

            // The indented source is expected to lose its whitespace between elements: the root's
            // content is "" and ToString equals the compact streamed form.
            CATXMLNode back = CATXMLNode.createNode(new java.io.StringReader("<?xml version=\"1.0\"?>\n<response version=\"1\">\n  <path name=\"a &quot;b&quot; &amp; c\">x &lt; y</path>\n  <empty/>\n</response>"));
            Assert.True(back.tagIs("response"));
            Assert.Equal("", back.getContent());
            Assert.Equal("1", back.getAttr("version", "0"));
            Assert.Equal("none", back.getAttr("missing", "none"));
            CATXMLNode first = back.getFirstChild();
            Assert.Equal("a \"b\" & c", ((CATXmlDefaultNode)first).getAttributeValue("name"));
            Assert.Equal("x < y", first.getContent());
            var children = back.getChildren();
            // Skips "path", so the next element is "empty", which has no children.
            children.nextElement();
            Assert.Null(((CATXMLNode)children.nextElement()).getFirstChild());
            Assert.Equal(sw.ToString(), back.ToString());
        }

        [Fact]
        public void XmlApplicationMapsElementsToObjects()
        {
            // Maps the Group tag to the Group class. Other tags, such as Note, are expected to
            // become CATXmlDefaultNode with their tag, content and attributes, and are written
            // back as read.
            var app = new CATXmlApplication();
            app.addElement("Group", java.lang.Class.FromType(typeof(Group)));
            var group = (Group)app.readXmlStream(new java.io.StringReader("<Group Name=\"g\" Size=\"3\" Bold=\"true\"><Group Name=\"inner\"/><Note kind=\"k\">text</Note></Group>"));
            Assert.Equal("g", group.getName());
            Assert.Equal(3, group._size);
            Assert.True(group._bold);
            var children = group.getChildren();
            Assert.Equal("inner", ((Group)children.nextElement()).getName());
            var note = (CATXmlDefaultNode)children.nextElement();
            Assert.Equal("Note", note.getTag());
            Assert.Equal("text", note.getContent());
            Assert.Equal("k", note.getAttributeValue("kind"));

            var sw = new java.io.StringWriter();
            app.writeXml(group, new java.io.PrintWriter(sw), null);
            // Bold is left out of the output and inner gets Size="0" from its unset field. So the
            // final true or false given to addAttribute decides whether an attribute is written.
            Assert.Equal("<Group Name=\"g\" Size=\"3\"><Group Name=\"inner\" Size=\"0\"></Group><Note kind=\"k\">text</Note></Group>", sw.ToString());
            // A Size that is not an integer is expected to throw IllegalArgumentException.
            Assert.Throws<java.lang.IllegalArgumentException>(() => app.readXmlStream(new java.io.StringReader("<Group Size=\"three\"/>")));
        }

        /// <summary>
        /// Target class for the XML application. The static contributeToXmlApplication declares
        /// Name through getter and setter names, and Size and Bold through public field names.
        /// Children of any kind arrive through addChild and are listed by getChildren.
        /// </summary>
        public class Group : ICATXml
        {
            public int _size;
            public bool _bold;
            private string _name;
            private java.util.Vector _children = new java.util.Vector();
            public Group(ICATXml parent) { }
            public static void contributeToXmlApplication(CATXmlElement element)
            {
                element.addAttribute("Name", "getName", "setName", true);
                element.addAttribute("Size", "_size", true);
                element.addAttribute("Bold", "_bold", false);
            }
            public string getName() => _name;
            public void setName(string name) => _name = name;
            public void addChild(ICATXml child) => _children.addElement(child);
            public java.util.Enumeration getChildren() => _children.elements();
        }
    }
}
