/*
 * Drives the portal's HTML dialog pages end to end: dialog and message-catalog files written to
 * the test folder define forms, and the Dialog element's controller attribute makes
 * TestFormController their controller. Pages are fetched with GET, and user actions are posted
 * back as form fields named by widget path plus an _action field shaped path|event or
 * path|event|row|column. The controller's static fields carry each callback's result out to the
 * test methods.
 */
using Xunit;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace Enterprise.Tests
{
    /// <summary>Controller of the test's form: its widgets are filled by name, its callbacks called by name.</summary>
    public class TestFormController
    {
        /// <summary>
        /// Static so callbacks on whichever controller instance the framework built can report to
        /// the test; each holds the last value written.
        /// </summary>
        public static string Saved;
        public static string Picked;
        public static string Activated;
        public CATTextField _Name;
        public CATCheckBox _Urgent;
        public CATComboBox _Color;
        public CATTable _Parts;

        public void onCreate(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            // Null-conditional because TestSecond and TestBroken use this controller but declare
            // neither the combo nor the table.
            _Color?.setItems(new[] { "red", "green" });
            _Parts?.setKeyModel(new PartModel());
        }

        /// <summary>
        /// In TestBroken no text field is declared, so _Name stays null and this throws the
        /// NullReferenceException the error-box test looks for.
        /// </summary>
        public void onSave(CATDialog iDialog, CATNotification iNotification, object iData) =>
            Saved = "[" + _Name.getText() + "] " + _Urgent.getState() + " " + _Color.getSelection();

        /// <summary>
        /// For onSelect the dialog argument is the table itself, and the selection's _key is a key
        /// from PartModel.
        /// </summary>
        public void onPart(CATDialog iDialog, CATNotification iNotification, object iData) =>
            Picked = ((CATTable) iDialog).getSelection()._key;

        public void onActivated(CATDialog iDialog, CATNotification iNotification, object iData) =>
            Activated = ((CATCellActionNotification) iNotification).getSelection()._key;

        /// <summary>
        /// Pushes the TestSecond dialog with the typed name as data; onBack pops it, and TestForm
        /// returns with its field value kept.
        /// </summary>
        public void onNext(CATDialog iDialog, CATNotification iNotification, object iData) =>
            CATDocumentManager.getDocumentManager(iDialog).stack("TestSecond", _Name.getText());

        public void onBack(CATDialog iDialog, CATNotification iNotification, object iData) =>
            CATDocumentManager.getDocumentManager(iDialog).unstack();

        /// <summary>
        /// Fixed three-row model: row i has key _keys[i], column 0 shows the key, column 1 its
        /// length ("bolt" gives "4"), and only the "nut" row has a link.
        /// </summary>
        private class PartModel : CATKeyTableModel
        {
            private readonly string[] _keys = { "bolt", "nut", "washer" };
            public override int getKeyCount() => _keys.Length;
            public override void getKeys(int iFirst, string[] oKeys) => System.Array.Copy(_keys, iFirst, oKeys, 0, oKeys.Length);
            public override string getCell(string iKey, int iColumn) => iColumn == 0 ? iKey : "" + iKey.Length;
            public override int getColumnCount() => 2;
            public override string getColumnTitle(int iColumn) => iColumn == 0 ? "Part" : "Size";
            public override string getLink(string iKey, int iColumn) => iKey == "nut" ? "http://127.0.0.1/nut" : null;
        }
    }

    public class PortalTests
    {
        [Fact]
        public void PortalAnswersItsStartPageItsFilesAndA404()
        {
            using var portal = new Portal();
            portal.Write("resources/dialog/Welcome.XMLDlg", "<Dialog/>");
            Assert.Contains("/html/Welcome\"", portal.Get("portal"));
            Assert.Contains("html = com.quavanex.catjdialog.catjdghtml.CATHTMLServlet", portal.Get("file/resources/servlets.properties"));
            // An unknown servlet, a missing resource file and a file outside the resources folder
            // all answer 404.
            Assert.Equal(System.Net.HttpStatusCode.NotFound, portal.Browser.GetAsync("nothing/here").Result.StatusCode);
            Assert.Equal(System.Net.HttpStatusCode.NotFound, portal.Browser.GetAsync("file/resources/none.txt").Result.StatusCode);
            Assert.Equal(System.Net.HttpStatusCode.NotFound, portal.Browser.GetAsync("file/Enterprise.dll").Result.StatusCode);
        }

        [Fact]
        public void DialogPageShowsWidgetsRunsCallbacksAndStacks()
        {
            using var portal = new Portal();
            portal.Write("resources/dialog/TestForm.XMLDlg", "<Dialog controller=\"Enterprise.Tests.TestFormController\"><TextField name=\"_Name\"/><CheckBox name=\"_Urgent\" title=\"Urgent\"/><ComboBox name=\"_Color\"/><Table name=\"_Parts\" onSelect=\"onPart\"/><Button name=\"_Save\" onActivate=\"onSave\"/><Button name=\"_Next\" title=\"Next\" onActivate=\"onNext\"/></Dialog>");
            portal.Write("resources/msgcatalog/TestForm.CATNls", "_Name.Title = \"Part name\";\n_Save.Title = \"Store\";\n");
            portal.Write("resources/dialog/TestSecond.XMLDlg", "<Dialog controller=\"Enterprise.Tests.TestFormController\"><Label name=\"_Info\" title=\"Second page\"/><Button name=\"_Back\" title=\"Back\" onActivate=\"onBack\"/></Dialog>");
            string page = portal.Get("html/TestForm");
            // The title comes from the message catalog, and the input name is the widget path that
            // posted fields must use.
            Assert.Contains("Part name <input type=\"text\" name=\"/main/TestForm/_Name\"", page);
            Assert.Contains(">Store</button>", page);
            Assert.Contains("<option value=\"green\">green</option>", page);
            Assert.Contains(">washer</a>", page);

            // Posted field values reach the widgets before the Save callback runs, so Saved sees
            // the new name, and the checkbox value "1" reads as True.
            page = portal.Post("html/?window=main", "/main/TestForm/_Name", "bolt M6", "/main/TestForm/_Urgent", "1", "/main/TestForm/_Color", "green", "_action", "/main/TestForm/_Save|Activate");
            Assert.Equal("[bolt M6] True green", TestFormController.Saved);
            Assert.Contains("value=\"bolt M6\"", page);
            // select|2 picks the zero-based third row, key "washer".
            portal.Post("html/?window=main", "_action", "/main/TestForm/_Parts|select|2");
            Assert.Equal("washer", TestFormController.Picked);
            // An empty checkbox value unchecks it, while the combo, not posted, keeps "green".
            portal.Post("html/?window=main", "/main/TestForm/_Name", "", "/main/TestForm/_Urgent", "", "_action", "/main/TestForm/_Save|Activate");
            Assert.Equal("[] False green", TestFormController.Saved);

            page = portal.Post("html/?window=main", "/main/TestForm/_Name", "nut", "_action", "/main/TestForm/_Next|Activate");
            Assert.Contains("Second page", page);
            // The stacked page replaces the form, so its field is gone until Back brings TestForm
            // back with "nut".
            Assert.DoesNotContain("/main/TestForm/_Name", page);
            page = portal.Post("html/?window=main", "_action", "/main/TestSecond/_Back|Activate");
            Assert.Contains("name=\"/main/TestForm/_Name\" value=\"nut\"", page);
        }

        [Fact]
        public void ActivatedTableRowSendsItsCellActionAndALinkedRowIsSelected()
        {
            using var portal = new Portal();
            portal.Write("resources/dialog/TestTable.XMLDlg", "<Dialog controller=\"Enterprise.Tests.TestFormController\"><ComboBox name=\"_Color\"/><Table name=\"_Parts\" onCellAction=\"onActivated\"/></Dialog>");
            string page = portal.Get("html/TestTable");
            // A linked cell renders as an anchor that posts select for its row 1 and column 0 and
            // also opens the model's link in a new window.
            Assert.Contains("<a onclick=\"jdgPost('/main/TestTable/_Parts|select|1|0');return true\" href=\"http://127.0.0.1/nut\" target=\"_blank\">nut</a>", page);
            portal.Post("html/?window=main", "_action", "/main/TestTable/_Parts|activate|2|0");
            Assert.Equal("washer", TestFormController.Activated);
            page = portal.Post("html/?window=main", "_action", "/main/TestTable/_Parts|select|1|0");
            Assert.Contains("<tr class=\"row selected\"><td><a onclick=\"jdgPost('/main/TestTable/_Parts|select|1|0')", page);
        }

        [Fact]
        public void FailingCallbackShowsAnErrorBox()
        {
            using var portal = new Portal();
            portal.Write("resources/dialog/TestBroken.XMLDlg", "<Dialog controller=\"Enterprise.Tests.TestFormController\"><Button name=\"_Save\" onActivate=\"onSave\"/></Dialog>");
            portal.Get("html/TestBroken");
            string page = portal.Post("html/?window=main", "_action", "/main/TestBroken/_Save|Activate");
            // The callback's exception comes back as a message box in the page, naming the
            // exception type.
            Assert.Contains("class=\"msgbox type2\"", page);
            Assert.Contains("NullReferenceException", page);
        }
    }
}
