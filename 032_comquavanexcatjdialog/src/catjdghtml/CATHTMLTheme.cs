/*
 * Builds a small stylesheet from the session's theme file and keeps it in a static table shared by
 * all sessions, keyed by theme name. getStyleSheet returns the kept text when there is one;
 * otherwise it finds the theme file under the install path, reads color and font for each rule,
 * adds frame margin and message box border, stores the result and returns it.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.theme;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The styles of the pages, from the session's theme (resources/stylesheets/&lt;CATDialogLook&gt;.XMLTheme):
	/// each rule takes "&lt;name&gt;.Foreground", "&lt;name&gt;.Background" and "&lt;name&gt;.Font" of its
	/// theme name, with the theme's fallback. Made once per theme, until reloadTheme.
	/// </summary>
	public class CATHTMLTheme
	{
		/// <summary>
		/// Each pair is a CSS selector and a theme name: ".title" reads Title.Foreground,
		/// Title.Background and Title.Font.
		/// </summary>
		private static readonly System.String[][] RULES = { new System.String[] { "body", "Dialog" }, new System.String[] { ".title", "Title" }, new System.String[] { ".row.selected", "Table.Selected" }, new System.String[] { ".msgbox", "MessageBox" } };
		private static java.util.Hashtable _styles = new java.util.Hashtable();

		public static System.String getStyleSheet(CATSession iSession)
		{
			System.String look = CATTheme.getThemeName(iSession);
			System.String css = (System.String) _styles.get(look);
			if (css != null)
				return css;
			System.String installPath = iSession.getEnv().getValue("CATInstallPath", null);
			java.io.File file = CATUtilities.searchFile(installPath, "resources/stylesheets/" + look + ".XMLTheme");
			// A missing file throws before anything is stored, so the next page tries again.
			if (file == null)
				throw new java.io.FileNotFoundException("resources/stylesheets/" + look + ".XMLTheme");
			CATTheme theme = new CATTheme(file.getAbsolutePath(), file.getParent(), new CATFileImageCollection(installPath));
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < RULES.Length; i++)
				sb.Append(RULES[i][0] + "{color:" + toCSS(theme.getColor(RULES[i][1] + ".Foreground")) + ";background:" + toCSS(theme.getColor(RULES[i][1] + ".Background")) + ";font:" + toCSS(theme.getFont(RULES[i][1] + ".Font")) + "}");
			sb.Append(".frame{margin:" + theme.getInteger("Frame.Margin") + "px}.msgbox{border:1px solid " + toCSS(theme.getColor("MessageBox.Border")) + ";padding:6px;margin:6px}.msgtitle{font-weight:bold}");
			css = sb.ToString();
			_styles.put(look, css);
			return css;
		}

		private static System.String toCSS(CATIColor iColor)
		{
			// Packs the channels into six hex digits: red 255, green 128, blue 0 give 16744448,
			// "#FF8000".
			return "#" + (iColor.getRed() * 65536 + iColor.getGreen() * 256 + iColor.getBlue()).ToString("X6");
		}

		private static System.String toCSS(CATIFont iFont)
		{
			// Style words, then size in points and the quoted family: bold 10 Arial gives "bold
			// 10pt 'Arial',sans-serif".
			return (((iFont.getStyle() & CATIFont.Italic) != 0) ? "italic " : "") + (((iFont.getStyle() & CATIFont.Bold) != 0) ? "bold " : "") + iFont.getSize() + "pt '" + iFont.getFamily() + "',sans-serif";
		}

		/// <summary>
		/// Reads the theme files again for the next pages.
		/// </summary>
		public static void reloadTheme()
		{
			// Clears every theme at once, not only the session's.
			_styles.clear();
		}
	}
}
