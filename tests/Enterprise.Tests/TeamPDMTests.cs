/*
 * Starts the adapter named "TeamPDM" in a new session against a local HTTP server that serves a
 * JSON data set from a temporary folder. It then exercises type listing, attribute definitions,
 * queries and counts, expansion, object reads, a notes query, a document download, error cases and
 * a graph page. The adapter reads its settings from a file in the folder that the
 * CATUserSettingPath environment variable names. Because that variable is process-wide, the class
 * joins a test collection that serialises it with the other tests in that collection. The
 * constructor writes the data and default settings before any test calls Start, and tests that
 * need other settings rewrite the file before calling Start.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.catjsystem.catjsyxmlapp;
using JalvoVan.Server;

namespace Enterprise.Tests
{
    /// <summary>The TeamPDM adapter (016) logged on, through the navigator, to the JalvoVan stand-in serving a small data file.</summary>
    [Collection("java.lang.System")]
    public class TeamPDMTests : IDisposable
    {
        /// <summary>
        /// D-100 exists twice, as object 10 with revision A and object 12 with revision B. Link
        /// class 70 joins Items 30 to objects 10 and 20, and the note row refers to class 11,
        /// object 12.
        /// </summary>
        private const string Data = @"{""classes"": [
  {""id"": 1, ""name"": ""Documents"", ""type"": 1, ""display"": [""TDM_ID"", ""TDM_NAME""], ""attributes"": [
    {""name"": ""TDM_ID"", ""alias"": ""Number"", ""type"": 1}, {""name"": ""TDM_NAME"", ""alias"": ""Name"", ""type"": 1},
    {""name"": ""FILE_NAME"", ""type"": 1}, {""name"": ""REVISION"", ""type"": 1}, {""name"": ""STATE"", ""type"": 10, ""refClass"": 60}]},
  {""id"": 11, ""name"": ""Drawing"", ""alias"": ""Drawings"", ""type"": 2, ""super"": 1, ""attributes"": [{""name"": ""SHEETS"", ""type"": 3}]},
  {""id"": 12, ""name"": ""Specification"", ""type"": 2, ""super"": 1},
  {""id"": 2, ""name"": ""Items"", ""type"": 1, ""attributes"": [{""name"": ""TDM_NAME"", ""type"": 1}]},
  {""id"": 3, ""name"": ""Archive"", ""type"": 1, ""service"": true},
  {""id"": 60, ""name"": ""States"", ""type"": 5, ""lookup"": [{""id"": 1, ""name"": ""Draft""}, {""id"": 2, ""name"": ""Released""}]},
  {""id"": 70, ""name"": ""Structure"", ""type"": 6},
  {""id"": 80, ""name"": ""Notes"", ""type"": 3, ""attributes"": [{""name"": ""DSC_CLASS_ID"", ""type"": 3}, {""name"": ""DSC_OBJECT_ID"", ""type"": 3}, {""name"": ""SUBJECT"", ""type"": 1}]}],
 ""objects"": [
  {""class"": 11, ""id"": 10, ""values"": {""TDM_ID"": ""D-100"", ""TDM_NAME"": ""Bracket drawing"", ""FILE_NAME"": ""bracket.txt"", ""REVISION"": ""A"", ""STATE"": 2}},
  {""class"": 11, ""id"": 12, ""values"": {""TDM_ID"": ""D-100"", ""TDM_NAME"": ""Bracket drawing B"", ""REVISION"": ""B"", ""STATE"": 1}},
  {""class"": 11, ""id"": 11, ""values"": {""TDM_ID"": ""D-200"", ""TDM_NAME"": ""Housing drawing"", ""STATE"": 1}},
  {""class"": 12, ""id"": 20, ""values"": {""TDM_ID"": ""S-1"", ""TDM_NAME"": ""Bracket spec"", ""STATE"": 2}},
  {""class"": 2, ""id"": 30, ""values"": {""TDM_NAME"": ""Bracket""}},
  {""class"": 80, ""id"": 1, ""values"": {""DSC_CLASS_ID"": 11, ""DSC_OBJECT_ID"": 12, ""SUBJECT"": ""Check holes""}}],
 ""links"": [{""class"": 70, ""from"": [2, 30], ""to"": [11, 10]}, {""class"": 70, ""from"": [2, 30], ""to"": [12, 20]}]}";

        private readonly string root, settings;
        private readonly JalvoVanServer server;

        public TeamPDMTests()
        {
            root = Path.Combine(Path.GetTempPath(), "teampdm-" + Guid.NewGuid().ToString("N"));
            settings = Path.Combine(root, "settings");
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(root, "pdm.json"), Data);
            File.WriteAllText(Path.Combine(root, "bracket.txt"), "bracket plan");
            // BaseUrl, not a fixed port, supplies the address written into the settings file.
            server = new JalvoVanServer(0, Path.Combine(root, "store"), Path.Combine(root, "pdm.json"));
            // This points the adapter's settings lookup at the folder written above; Dispose
            // clears it again.
            Environment.SetEnvironmentVariable("CATUserSettingPath", settings);
            Settings("parts,archive");
        }

        /// <summary>
        /// Each call overwrites the whole file, so the last call before Start decides the databases
        /// and the revision mode.
        /// </summary>
        private void Settings(string databases, string lastRevisionMode = "false") => File.WriteAllText(Path.Combine(settings, "LORDELORAdapterSettings.CATSettings"),
            "TeamPDM.ServerURL=" + server.BaseUrl + "\nTeamPDM.Databases=" + databases + "\nTeamPDM.LastRevisionMode=" + lastRevisionMode + "\nTeamPDM.User=alice\nTeamPDM.Password=secret\n");

        public void Dispose()
        {
            server.Dispose();
            Environment.SetEnvironmentVariable("CATUserSettingPath", null);
            // An IOException during deletion is swallowed so that cleanup cannot fail a test.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>
        /// Logon happens inside startAdapter; the register manager then gives the web service name
        /// used to look up the services, plus the session token. With no database configured,
        /// startAdapter throws.
        /// </summary>
        private static (IPPRGenericServices2, SessionToken) Start()
        {
            CATSession session = new CATSession("tester", new CATEnvironment());
            AdapterServices.startAdapter(session, "TeamPDM");
            WSRegisterManager manager = WSRegisterManager.getRegisterManager(session);
            return ((IPPRGenericServices2)CATServiceManager.getInstance().findService(manager.getWebServiceForAdapter("TeamPDM")), manager.getSessionToken("TeamPDM"));
        }

        /// <summary>
        /// A condition must be exactly three strings (attribute, operator, value): extra ones are
        /// ignored and fewer throw. The environment is always Documents, even for the notes query.
        /// </summary>
        private static SelectExpression Query(string type, params string[] condition)
        {
            var criteria = new LORDELORCriteria();
            criteria.setTypeName(type);
            criteria.setEnvironment("Documents");
            if (condition.Length > 0)
                criteria.addCondition(new LORDELORCriteriaCondition(condition[0], condition[1], condition[2]));
            return new SelectExpression(LORDELORCriteria.getXmlApplication().getXml((ICATXml)criteria, false));
        }

        private static Identifier Id(string uid)
        {
            var id = new Identifier();
            id.setIdentifier(com.ms.vjsharp.lang.StringImpl.getBytes(uid));
            return id;
        }

        /// <summary>
        /// Reads only the first class in the replica, finds the attribute's index by name (First
        /// throws if it is absent), and returns that attribute's value for each instance in order;
        /// for example, TDM_ID over the drawing query gives D-100 and D-200.
        /// </summary>
        private static object[] Column(Replica replica, string name)
        {
            ClassDef cd = replica.getClasses().getItem(0);
            int index = Enumerable.Range(0, cd.getAttributes().getCount()).First(i => cd.getAttributes().getItem(i).getName() == name);
            return Enumerable.Range(0, cd.getInstances().getCount()).Select(i => cd.getInstances().getItem(i).getValue(index)).ToArray();
        }

        [Fact]
        public void TeamPDMLogsOnDefinesQueriesExpandsAndGivesADocumentURL()
        {
            var (ws, token) = Start();
            Assert.StartsWith("JVCTX-", token.getSessionId());

            var packages = new PackageDefinitionArrayHolder();
            ws.getPackagesDefinition(token, packages);
            var types = new ClassIdentifierArrayHolder();
            ws.getClassesShortDefinition(token, packages.getValue().Select(p => p.getIdentifier()).ToArray(), types);
            // Only four of the nine classes in the data are listed; Archive, States, Structure and
            // Notes are left out.
            Assert.Equal(new[] { "Documents", "Drawing", "Specification", "Items" }, types.getValue().Select(t => t.getName()));

            var attributes = new ReplicaHolder();
            ws.getAttributesDefinition(token, types.getValue()[1], null, new ModeClause("LIST"), attributes);
            // The subclass's name is prefixed with its superclass's name, and its attributes are
            // the five inherited ones followed by SHEETS.
            Assert.Equal("DocumentsDrawing", attributes.getValue().getClasses().getItem(0).getName());
            Assert.Equal(new object[] { "TDM_ID", "TDM_NAME", "FILE_NAME", "REVISION", "STATE", "SHEETS" }, Column(attributes.getValue(), "Name"));
            // STATE, at index 4, carries the names from lookup class 60.
            Assert.Equal(new[] { "Draft", "Released" }, (string[])Column(attributes.getValue(), "TranslatableValuesNLS")[4]);

            var found = new ReplicaHolder();
            // "*drawing" matches Bracket drawing and Housing drawing but not "Bracket drawing B",
            // which ends in B; with revision mode off, this gives D-100 (object 10) and D-200.
            ws.queryObjects(token, Query("Documents", "TDM_NAME", "Like", "*drawing"), 0, -1, found);
            Assert.Equal(new object[] { "D-100", "D-200" }, Column(found.getValue(), "TDM_ID"));
            string drawing = (string)Column(found.getValue(), "_WS_UID_")[0];
            Assert.StartsWith("UID/TeamPDM/Documents/11#10.Drawing?", drawing);
            var count = new IntHolder();
            ws.queryObjectsCount(token, Query("Documents", "TDM_NAME", "Like", "*drawing"), count);
            Assert.Equal(2, count.getValue());

            var children = new ReplicaHolder();
            // The default expansion follows both links from object 30, to objects 10 and 20.
            ws.expandObject(token, Id("UID/TeamPDM/Items/2#30.Items"), "def#0#children", null, null, 1, children);
            Assert.Equal(new object[] { "Bracket drawing", "Bracket spec" }, Column(children.getValue(), "TDM_NAME"));
            // Zero-padded ids still identify object 30, link class 70 and class 11, so only object
            // 10 is left.
            ws.expandObject(token, Id("UID/TeamPDM/Items/2#030.Items"), "070#011#Drawing", null, null, 1, children);
            Assert.Equal(new object[] { "Bracket drawing" }, Column(children.getValue(), "TDM_NAME"));
            var revisionB = new ReplicaHolder();
            ws.getObject(token, Id("UID/TeamPDM/Documents/11#012.Drawing"), new SelectClause("<MaskName>READ</MaskName>"), revisionB);
            Assert.Equal(new object[] { "B" }, Column(revisionB.getValue(), "REVISION"));
            // The special type name queries notes, and the Object condition matches the note whose
            // class and object ids are 11 and 12.
            ws.queryObjects(token, Query("##LORDELORSmartNotes##", "Object", "=", "UID/TeamPDM/Documents/11#012.Drawing"), 0, -1, found);
            Assert.Equal(new object[] { "Check holes" }, Column(found.getValue(), "SUBJECT"));

            var url = new StringHolder();
            // The drawing's UID from the query is object 10, whose FILE_NAME is the bracket.txt
            // written in the constructor, so the download returns its text.
            ws.getDocumentURL(token, Id(drawing), url);
            Assert.StartsWith(server.BaseUrl + "/jalvovan/download/", url.getValue());
            Assert.Equal("bracket plan", new System.Net.Http.HttpClient().GetStringAsync(url.getValue()).Result);

            var e = Assert.Throws<CATServiceException>(() => ws.queryObjects(token, Query("Gadgets"), 0, -1, new ReplicaHolder()));
            Assert.Equal("Cannot read properties of null (reading 'ClassId')", e.getMessage());
            ws.sessionLogout(token);
        }

        [Fact]
        public void LastRevisionModeKeepsOnlyTheLastRevisionOfAnObject()
        {
            // With revision mode on, D-100's revisions A (object 10) and B (object 12) reduce to
            // B, and the count agrees.
            Settings("parts", "true");
            var (ws, token) = Start();
            var found = new ReplicaHolder();
            ws.queryObjects(token, Query("Drawing", "TDM_ID", "=", "D-100"), 0, -1, found);
            Assert.Equal(new object[] { "B" }, Column(found.getValue(), "REVISION"));
            var count = new IntHolder();
            ws.queryObjectsCount(token, Query("Drawing", "TDM_ID", "=", "D-100"), count);
            Assert.Equal(1, count.getValue());
        }

        [Fact]
        public void NoDatabaseRefusesTheLogonAndAMissingObjectIsTheAdaptersError()
        {
            // "," yields no database name, so the logon is refused; rewriting the settings with
            // "parts" lets the next Start succeed.
            Settings(",");
            Assert.Throws<com.quavanex.PPRNBbase.exception.CATPPRCtrlError>(() => Start());
            Settings("parts");
            var (ws, token) = Start();
            // Object 99 is not in the data, so the adapter's own message comes back.
            var e = Assert.Throws<CATServiceException>(() => ws.getObject(token, Id("UID/TeamPDM/Documents/11#99.Drawing"), new SelectClause("<MaskName>READ</MaskName>"), new ReplicaHolder()));
            Assert.Equal("Object not found!", e.getMessage());
        }

        [Fact]
        public void GraphOfATeamPDMObjectShowsItWithoutChildren()
        {
            using var portal = new Portal();
            // The Nickname in the UID shows up as the alias in the loaded graph, and expanding the
            // drawing returns an empty Response.
            const string drawing = "UID/TeamPDM/Documents/11#10.Drawing?Nickname=D-100", xml = "xml/?Root=/main/LORDELORGraphViewer/_Graph&ID=main&Type=";
            portal.Get("html/LORDELORGraphViewer?document=" + Uri.EscapeDataString(drawing));
            Assert.Contains("Alias=\"D-100\" Icon=\"icons/small/I_PNRFavFile.gif\" Children=\"false\"", portal.Get(xml + "Load"));
            Assert.Equal("<Response/>", portal.Get(xml + "Expand&UID=" + Uri.EscapeDataString(drawing)));
        }
    }
}
