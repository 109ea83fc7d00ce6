using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The messages of a session. A catalog is the file resources/msgcatalog/&lt;name&gt;.CATNls
	/// under CATInstallPath, read once, with one message per line in the form
	/// Key = "Text";
	/// </summary>
	public class CATMessageCatalog
	{
		public const System.String CATALOG_FOLDER = "resources/msgcatalog";
		public const System.String CATALOG_EXTENSION = ".CATNls";

		private CATEnvironment _env;
		private java.util.Hashtable _catalogs = new java.util.Hashtable();

		public CATMessageCatalog(CATEnvironment iEnv)
		{
			_env = iEnv;
		}

		/// <summary>
		/// The catalog of that name; an empty one when no such file is shipped.
		/// </summary>
		public virtual java.util.Properties getCatalog(System.String iCatalog)
		{
			lock (_catalogs)
			{
				CATNlsProperties catalog = (CATNlsProperties) _catalogs.get(iCatalog);
				if (catalog == null)
				{
					catalog = new CATNlsProperties();
					java.io.File file = CATUtilities.searchFile(_env.getValue("CATInstallPath", null), CATALOG_FOLDER + "/" + iCatalog + CATALOG_EXTENSION);
					if (file != null)
					{
						java.io.InputStream input = new java.io.FileInputStream(file);
						try
						{
							catalog.load(input);
						}
						finally
						{
							input.close();
						}
					}
					_catalogs.put(iCatalog, catalog);
				}
				return catalog;
			}
		}

		/// <summary>
		/// The message of that key; the key itself when the catalog does not hold it.
		/// </summary>
		public virtual System.String get(System.String iCatalog, System.String iKey)
		{
			return getCatalog(iCatalog).getProperty(iKey, iKey);
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Properties read from the CATNls form: Key = "Text"; with \" \\ \n \t escapes in the
		/// text, // and /* */ comments.
		/// </summary>
		public class CATNlsProperties : java.util.Properties
		{
			private static readonly System.Text.RegularExpressions.Regex ENTRY = new System.Text.RegularExpressions.Regex("([A-Za-z0-9_.\\-]+)\\s*=\\s*\"((?:[^\"\\\\]|\\\\.)*)\"\\s*;");
			private static readonly System.Text.RegularExpressions.Regex COMMENT = new System.Text.RegularExpressions.Regex("/\\*.*?\\*/|^\\s*//[^\\n]*", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.Multiline);

			public override void load(java.io.InputStream input)
			{
				System.IO.StreamReader reader = new System.IO.StreamReader(input.ToStream(), System.Text.Encoding.UTF8);
				System.String text = COMMENT.Replace(reader.ReadToEnd(), "");
				foreach (System.Text.RegularExpressions.Match m in ENTRY.Matches(text))
					put(m.Groups[1].Value, unescape(m.Groups[2].Value));
			}

			private static System.String unescape(System.String iText)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for (int i = 0; i < iText.Length; i++)
				{
					char c = iText[i];
					if (c == '\\' && i + 1 < iText.Length)
					{
						c = iText[++i];
						sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
					}
					else
						sb.Append(c);
				}
				return sb.ToString();
			}
		}
	}
}
