/*
 * Renders one viewer widget declaration in two dialogs and queries the xml servlet for the loaded
 * model. TestViewerController chooses the model by dialog name in onCreate: a file model with a
 * fixed XML document for TestViewer, an empty base model otherwise. The page for the file model
 * embeds the applet, the other shows the logo, and the xml servlet returns the style sheets and
 * the escaped document.
 */
using Xunit;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBSDMViewer.model;
using com.quavanex.PPRNBSDMViewer.widget;

namespace Enterprise.Tests
{
    /// <summary>Controller of the viewer's page: a model with a document, or none for the logo page.</summary>
    public class TestViewerController
    {
        public CATSDMViewer _Viewer;

        public void onCreate(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            _Viewer.setStyleSheets(new[] { "parts.css" });
            // Only the dialog named TestViewer gets FileModel; any other name, here TestLogo, gets
            // SDMViewerModelBase and its page shows the logo.
            _Viewer.setSDMDocumentModel(iDialog.getName() == "TestViewer" ? new FileModel() : new SDMViewerModelBase());
        }

        private class FileModel : SDMViewerFileModel
        {
            /// <summary>
            /// The CLR permits this cast between byte[] and sbyte[], which the Java-style signature
            /// needs.
            /// </summary>
            public override sbyte[] getDocumentStream(com.quavanex.catjsystem.CATSession iSession) =>
                (sbyte[]) (System.Array) System.Text.Encoding.UTF8.GetBytes("<sdm><node id=\"n1\"/></sdm>");
            public override bool needToLoadDocument() => true;
        }
    }

    public class SDMViewerTests
    {
        [Fact]
        public void ViewerShowsTheAppletOrTheLogoAndTheXmlServletAnswersTheModel()
        {
            using var portal = new Portal();
            const string widget = "<SDMViewer name=\"_Viewer\" class=\"com.quavanex.PPRNBSDMViewer.widget.CATSDMViewer\"/>";
            portal.Write("resources/dialog/TestViewer.XMLDlg", "<Dialog controller=\"Enterprise.Tests.TestViewerController\">" + widget + "</Dialog>");
            portal.Write("resources/dialog/TestLogo.XMLDlg", "<Dialog controller=\"Enterprise.Tests.TestViewerController\">" + widget + "</Dialog>");
            string page = portal.Get("html/TestViewer");
            Assert.Contains("<param name=\"code\" value=\"com/quavanex/PPRNBSDMApplet/applet/SDMViewerApplet.class\"/>", page);
            Assert.Contains("<Param Name=parameters Value='Root=/main/TestViewer/_Viewer&ID=main'/>", page);
            string xml = portal.Get("xml/?Root=/main/TestViewer/_Viewer&ID=main&Type=Load");
            // Style sheet names resolve against the portal's base address under
            // file/resources/sdm/css/.
            Assert.Contains("<StyleSheet Name=\"" + portal.Browser.BaseAddress + "file/resources/sdm/css/parts.css\"/>", xml);
            // The document appears XML-escaped as text inside Document, not nested as markup.
            Assert.Contains("<Document>&lt;sdm&gt;&lt;node id=&quot;n1&quot;/&gt;&lt;/sdm&gt;</Document>", xml);
            Assert.Contains("CATJDialogViewerLogo.jpg", portal.Get("html/TestLogo"));
            // With no widget at the given Root path, the xml servlet answers 404.
            Assert.Equal(System.Net.HttpStatusCode.NotFound, portal.Browser.GetAsync("xml/?Root=/main/TestLogo/_None&ID=main").Result.StatusCode);
        }
    }
}
