/*
 * Checks the theme built from the installation's stylesheets and the portal CSS made from that
 * theme. Lookups by dotted name, shared skins and painted pixels are checked first. Pixels come
 * from a Java image encoded as PNG and decoded into a SkiaSharp bitmap. The second test copies the
 * resources to a temporary folder and points CATInstallPath at that copy. It then edits the copy
 * and shows that the portal pages change only after CATHTMLTheme.reloadTheme.
 */
using Xunit;
using SkiaSharp;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjdialog.catjdghtml;

namespace Enterprise.Tests
{
    public class ThemeTests
    {
        private static CATTheme ShippedTheme()
        {
            // Each call reads the theme anew, named by the session's theme name and read from
            // resources/stylesheets under CATInstallPath.
            string install = CATSession.getCurrentSession().getEnv().getValue("CATInstallPath", null);
            string look = CATTheme.getThemeName(CATSession.getCurrentSession());
            return new CATTheme(look + ".XMLTheme", System.IO.Path.Combine(install, "resources", "stylesheets"), new CATFileImageCollection(install));
        }

        /// <summary>
        /// The skin fills all 20x16 pixels, and tests sample row 8: x=0 and x=19 on the caps, x=10
        /// in the stretched middle.
        /// </summary>
        private static SKBitmap Paint(CATSkin skin)
        {
            CATIImage image = CATImageFactory.getBufferedImage(20, 16);
            skin.paint(image.getGraphicContext(), 0, 0, 20, 16);
            return Pixels(image);
        }

        private static SKBitmap Pixels(CATIImage image)
        {
            var png = new java.io.ByteArrayOutputStream();
            image.encodePNG(png);
            // Casting through System.Array makes the compiler accept the array conversion and
            // leaves the check to the runtime.
            return SKBitmap.Decode((byte[])(System.Array)png.toByteArray());
        }

        /// <summary>
        /// Shift binds tighter than |, so red 0x00, green 0x33 and blue 0x66 pack to 0x003366,
        /// comparable with hex literals.
        /// </summary>
        private static int Rgb(CATIColor c) => c.getRed() << 16 | c.getGreen() << 8 | c.getBlue();

        /// <summary>
        /// Blocks on Result, so a failed request surfaces as an AggregateException in the test.
        /// </summary>
        private static string Get(string uri) => new System.Net.Http.HttpClient().GetStringAsync(uri).Result;

        [Fact]
        public void ShippedThemeAnswersByDottedNamePaintsAndShowsInThePagesAfterReload()
        {
            CATTheme theme = ShippedTheme();
            Assert.Equal(0x003366, Rgb(theme.getColor("Title.Foreground")));
            Assert.Equal(0x1A1A1A, Rgb(theme.getColor("Table.Selected.Foreground")));   // -> Table.Foreground -> Foreground
            Assert.Equal(0xCCDDEE, Rgb(theme.getColor("MessageBox.Background")));      // ref="Table.Selected.Background"
            CATIFont title = theme.getFont("Title.Font");
            Assert.Equal(("Verdana", CATIFont.Bold, 12), (title.getFamily(), title.getStyle(), title.getSize()));
            // Size 10 is not the 12 of Title.Font, so this font comes from a different entry.
            Assert.Equal(10, theme.getFont("Table.Selected.Font").getSize());
            // The same object is returned, so the pixel checks on Toolbar.Button below also hold
            // for Button.
            Assert.Same(theme.getSkin("Button"), theme.getSkin("Toolbar.Button"));

            // The Box skin stretches its middle image between its caps.
            CATIImage image = CATImageFactory.getBufferedImage(20, 16);
            theme.getSkin("Toolbar.Button").paint(image.getGraphicContext(), 0, 0, 20, 16);
            SKBitmap painted = Pixels(image);
            Assert.Equal(new SKColor(0x33, 0x55, 0x88), painted.GetPixel(0, 8));
            Assert.Equal(new SKColor(0xAA, 0xC4, 0xE6), painted.GetPixel(10, 8));
            Assert.Equal(new SKColor(0x33, 0x55, 0x88), painted.GetPixel(19, 8));
            // The Highlight filter gives the pixels the orange hue of its colour, as the filtered skin paints them.
            SKBitmap filtered = Pixels(CATImageFactory.getFilteredImage(image, theme.getFilter("Highlight")));
            SKColor hi = filtered.GetPixel(10, 8);
            Assert.True(hi.Red > hi.Green && hi.Green > hi.Blue, hi.ToString());
            Assert.Equal(hi, Paint(theme.getSkin("Button.Highlighted")).GetPixel(10, 8));

            string install = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "theme-" + System.Guid.NewGuid().ToString("N"));
            string resources = System.IO.Path.Combine(CATSession.getCurrentSession().getEnv().getValue("CATInstallPath", null), "resources");
            foreach (string file in System.IO.Directory.GetFiles(resources, "*", System.IO.SearchOption.AllDirectories))
            {
                string copy = System.IO.Path.Combine(install, "resources", System.IO.Path.GetRelativePath(resources, file));
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(copy));
                System.IO.File.Copy(file, copy);
            }
            // Port 0 lets the system pick a free port, which is then released for the portal to
            // bind.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Set before the portal is built, so the pages come from the copied theme.
            System.Environment.SetEnvironmentVariable("CATInstallPath", install);
            CATServletManager portal = null;
            try
            {
                portal = new CATServletManager(port);
                portal.start();
                string uri = "http://127.0.0.1:" + port + "/portal";
                Assert.Contains("body{color:#1A1A1A;background:#FFFFFF;font:10pt 'Verdana',sans-serif}", Get(uri));
                string themeFile = System.IO.Path.Combine(install, "resources", "stylesheets", "LCANav.XMLTheme");
                System.IO.File.WriteAllText(themeFile, System.IO.File.ReadAllText(themeFile).Replace("<Color Name=\"Background\" rgb=\"FFFFFF\"/>", "<Color Name=\"Background\" rgb=\"123456\"/>"));
                // The edited file alone leaves the page unchanged, because the theme is kept until
                // it is reloaded.
                Assert.Contains("background:#FFFFFF", Get(uri));
                CATHTMLTheme.reloadTheme();
                string page = Get(uri);
                Assert.Contains("body{color:#1A1A1A;background:#123456;", page);
                // CCDDEE is the colour already seen through MessageBox.Background's ref.
                Assert.Contains(".row.selected{color:#1A1A1A;background:#CCDDEE;", page);
            }
            finally
            {
                // Stopping the portal, clearing the variable and reloading come before the delete,
                // so later tests see the shipped theme again.
                portal?.stop();
                System.Environment.SetEnvironmentVariable("CATInstallPath", null);
                CATHTMLTheme.reloadTheme();
                System.IO.Directory.Delete(install, true);
            }
        }

        [Fact]
        public void FiltersAreFoundByExactNameAndTheMaskDropsTheLightBackground()
        {
            CATTheme theme = ShippedTheme();
            // Filters get no fallback: Highlight exists, yet the dotted name finds nothing.
            Assert.Null(theme.getFilter("Toolbar.Highlight"));
            Assert.Equal(0, theme.getInteger("Toolbar.Frame.Margin"));
            // Disabled: the Button seen through the mask filter (colour Border, 888888).
            SKBitmap disabled = Paint(theme.getSkin("Button.Disabled"));
            Assert.Equal(new SKColor(0x88, 0x88, 0x88, 0xFF), disabled.GetPixel(0, 8));     // dark cap: the mask colour
            SKColor middle = disabled.GetPixel(10, 8);                                       // light middle (198): half seen
            // The middle keeps the mask colour (green within one of 0x88), and only its alpha
            // drops to 0x7F.
            Assert.Equal(0x7F, middle.Alpha);
            Assert.InRange(middle.Green, 0x87, 0x89);
            // The shift is arithmetic, so 0 means alpha 0 for the near-white pixel 0xFFF0F0F0; an
            // opaque result would give -1.
            Assert.Equal(0, new CATMaskFilter(0x10, 0x20, 0x30).filterRGB(0, 0, unchecked((int)0xFFF0F0F0)) >> 24);
        }
    }
}
