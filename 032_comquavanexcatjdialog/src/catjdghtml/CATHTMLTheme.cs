using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The styles of the pages.
	/// </summary>
	public class CATHTMLTheme
	{
		public static System.String getStyleSheet(CATSession iSession)
		{
			return "body{font-family:sans-serif;font-size:13px}.title{font-weight:bold;margin:4px 0}.frame{margin:4px}.row.selected{background:#cde}.msgbox{border:1px solid #888;padding:6px;margin:6px}.msgtitle{font-weight:bold}";
		}

		/// <summary>
		/// Reads the theme files again for the next pages.
		/// </summary>
		public static void reloadTheme()
		{
		}
	}
}
