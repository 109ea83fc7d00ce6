using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Records what a window's pages do to a .jdr file, for CATReplay to play back: one event a
	/// line, its fields separated by tabs and URL-encoded:
	/// "open &lt;window&gt; &lt;document name&gt; &lt;document text&gt;" for a document opened, and
	/// "post &lt;window&gt; &lt;name=value&amp;...&gt;" for the widget values and the action a page posted.
	/// With extern widget paths, the paths are written as @1, @2... and kept in &lt;name&gt;.paths
	/// beside the .jdr; with extern keys, the typed values as $1, $2... kept in &lt;name&gt;.keys;
	/// each file has "alias=text" lines. The events are written as they come; an appending record
	/// adds to the files already there.
	/// </summary>
	public class CATRecord
	{
		public const System.String HEADER = "# CATJDialog record";

		private java.io.File _file;
		private Extern _paths;
		private Extern _keys;

		public CATRecord(java.io.File iFile, bool iExternWidgetPaths, bool iExternKeys, bool iAppend)
		{
			_file = iFile;
			System.String basePath = iFile.getPath().EndsWith(".jdr", StringComparison.Ordinal) ? iFile.getPath().Substring(0, iFile.getPath().Length - 4) : iFile.getPath();
			if (iExternWidgetPaths)
				_paths = new Extern(new java.io.File(basePath + ".paths"), "@", iAppend);
			if (iExternKeys)
				_keys = new Extern(new java.io.File(basePath + ".keys"), "$", iAppend);
			if (!iAppend || !iFile.exists())
				System.IO.File.WriteAllText(iFile.getPath(), HEADER + "\n");
		}

		/// <summary>
		/// A record played by a Java ODT: the events go to &lt;ODT name&gt;.jdr in the input folder,
		/// and the ODT's source (the control file) is written, a class of that package and name
		/// that replays it.
		/// </summary>
		public CATRecord(System.String iOdtName, System.String iPackage, java.io.File iControlFile, java.io.File iInputDir, bool iExternWidgetPaths, bool iExternKeys, bool iAppend) : this(new java.io.File(iInputDir, iOdtName + ".jdr"), iExternWidgetPaths, iExternKeys, iAppend)
		{
			iControlFile.getParentFile().mkdirs();
			System.IO.File.WriteAllText(iControlFile.getPath(),
				"// CATJDialog Record ODT - generated file\n" +
				"package " + iPackage + ";\n\n" +
				"public class " + iOdtName + " implements com.quavanex.catjsystem.catjsyodt.CATIOdt\n{\n" +
				"  public int runOdt(com.quavanex.catjsystem.catjsyodt.CATIOdtSupport iSupport, String[] args)\n  {\n" +
				"    return new com.quavanex.catjdialog.CATReplay().runOdt(iSupport, new String[] { \"" + iOdtName + ".jdr\" });\n  }\n}\n");
		}

		public virtual java.io.File getFile()
		{
			return _file;
		}

		public virtual void recordOpen(System.String iWindow, System.String iName, System.String iDocument)
		{
			write("open\t" + encode(iWindow) + "\t" + encode(iName) + "\t" + encode(iDocument != null ? iDocument : ""));
		}

		/// <summary>
		/// Records the widget values ("/window/document/widget" names), the action and the message
		/// of a post.
		/// </summary>
		public virtual void recordPost(System.String iWindow, java.util.Hashtable iParameters)
		{
			System.Text.StringBuilder line = new System.Text.StringBuilder();
			for (java.util.Enumeration e = iParameters.keys(); e.hasMoreElements(); )
			{
				System.String name = (System.String) e.nextElement();
				System.String value = (System.String) iParameters.get(name);
				if (name.StartsWith("/", StringComparison.Ordinal))
				{
					name = alias(_paths, name);
					value = alias(_keys, value);
				}
				else if (name.Equals("_action") || name.Equals("_msg"))
				{
					int bar = value.IndexOf('|');
					if (bar <= 0)
						continue;
					value = alias(_paths, value.Substring(0, bar)) + value.Substring(bar);
				}
				else
					continue;
				line.Append(line.Length > 0 ? "&" : "").Append(encode(name)).Append('=').Append(encode(value));
			}
			write("post\t" + encode(iWindow) + "\t" + line.ToString());
		}

		private static System.String alias(Extern iExtern, System.String iText)
		{
			return (iExtern != null) ? iExtern.alias(iText) : iText;
		}

		private void write(System.String iLine)
		{
			lock (this)
			{
				System.IO.File.AppendAllText(_file.getPath(), iLine + "\n");
			}
		}

		public static System.String encode(System.String iText)
		{
			return System.Uri.EscapeDataString(iText != null ? iText : "");
		}

		public static System.String decode(System.String iText)
		{
			return System.Uri.UnescapeDataString(iText);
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
		/// Texts written by alias (prefix and number), kept in a properties file.
		/// </summary>
		private class Extern
		{
			private java.io.File _file;
			private System.String _prefix;
			private java.util.Properties _aliases = new java.util.Properties();

			public Extern(java.io.File iFile, System.String iPrefix, bool iAppend)
			{
				_file = iFile;
				_prefix = iPrefix;
				if (iAppend && iFile.exists())
				{
					java.io.InputStream input = new java.io.FileInputStream(iFile);
					try
					{
						_aliases.load(input);
					}
					finally
					{
						input.close();
					}
				}
				else
					store();
			}

			public System.String alias(System.String iText)
			{
				for (java.util.Enumeration e = _aliases.keys(); e.hasMoreElements(); )
				{
					System.String key = (System.String) e.nextElement();
					if (iText.Equals(_aliases.getProperty(key)))
						return key;
				}
				System.String alias = _prefix + (_aliases.size() + 1);
				_aliases.setProperty(alias, iText);
				store();
				return alias;
			}

			private void store()
			{
				java.io.OutputStream output = new java.io.FileOutputStream(_file);
				try
				{
					_aliases.store(output, "CATJDialog record");
				}
				finally
				{
					output.close();
				}
			}
		}
	}
}
