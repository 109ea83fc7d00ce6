/*
 * Replays a recording line by line: the alias tables and the .jdr text are read from the ODT's
 * input folder, then each event is resolved to a window of the session manager and turned into a
 * document activation or a parameter table posted through the window's HTML renderer. The ODT's
 * session is current for the whole run and cleared afterwards, and the first failing line ends the
 * run with RC_REPLAY_FAILED.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyodt;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Plays back a .jdr file that CATRecord wrote (its name the first argument, read from the
	/// ODT's input folder, with its .paths and .keys files when there are some) in the ODT's
	/// session: each document opened again, each post given to its window's widgets as the page
	/// gave it. A widget a post names that is not shown, or an error of a callback, stops the
	/// replay and fails the ODT.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/catjsystem/catjsyodt/CATIOdt;")]
	public class CATReplay : CATIOdt
	{
		public const int RC_REPLAY_FAILED = 1;

		public CATReplay()
		{
		}

		public virtual int runOdt(CATIOdtSupport iSupport, System.String[] args)
		{
			if (args == null || args.Length < 1)
			{
				iSupport.printTrace("CATReplay: no .jdr file given");
				return CATIOdt.RC_MISSING_ARG;
			}
			System.String name = args[0];
			// Both "rec" and "rec.jdr" give the alias files rec.paths and rec.keys.
			System.String baseName = name.EndsWith(".jdr", StringComparison.Ordinal) ? name.Substring(0, name.Length - 4) : name;
			java.util.Properties paths = readAliases(iSupport, baseName + ".paths");
			java.util.Properties keys = readAliases(iSupport, baseName + ".keys");
			System.String[] lines;
			java.io.InputStream input = iSupport.readOdtInFile(name);
			try
			{
				// Carriage returns are dropped so CRLF files split the same way; a trailing
				// newline leaves an empty last line, which is skipped below.
				lines = CATTools.readAll(input).Replace("\r", "").Split('\n');
			}
			finally
			{
				CATTools.closeSafe(input);
			}
			CATSession session = iSupport.getSession();
			CATSessionManager manager = CATSessionManager.getSessionManager(session);
			CATSession.setCurrentSession(session);
			int events = 0;
			try
			{
				for (int i = 0; i < lines.Length; i++)
				{
					if (lines[i].Length == 0 || lines[i].StartsWith("#", StringComparison.Ordinal))
						continue;
					System.String[] fields = lines[i].Split('\t');
					System.String windowName = CATRecord.decode(fields[1]);
					CATDocumentManager window = manager.getCommandWindow(windowName);
					// An unknown window is created: "main" as the session's main window, any other
					// name as a new shown command window.
					if (window == null)
						window = windowName.Equals(CATSessionManager.MAIN_WINDOW) ? manager.getMainWindow() : manager.newCommandWindow(windowName, true);
					try
					{
						if (fields[0].Equals("open"))
						{
							System.String document = CATRecord.decode(fields[2]);
							CATDialog current = window.getCurrentDocument();
							// A document already current in that window is not activated again.
							if (current == null || !current.getName().Equals(document))
								window.activate(document, fields.Length > 3 && fields[3].Length > 0 ? CATRecord.decode(fields[3]) : null);
						}
						else if (fields[0].Equals("post"))
						{
							java.util.Hashtable parameters = new java.util.Hashtable();
							foreach (System.String pair in fields[2].Split('&'))
							{
								int equal = pair.IndexOf('=');
								if (equal <= 0)
									continue;
								System.String key = CATRecord.decode(pair.Substring(0, equal));
								System.String value = CATRecord.decode(pair.Substring(equal + 1));
								System.String path = key;
								// Widget values: a key such as "@1" is turned back into its
								// recorded path and a value such as "$2" into its typed text;
								// without alias files the tables are empty and both stay as
								// written.
								if (key.StartsWith("@", StringComparison.Ordinal) || key.StartsWith("/", StringComparison.Ordinal))
								{
									key = paths.getProperty(key, key);
									value = keys.getProperty(value, value);
									path = key;
								}
								else
								{
									// _action and _msg: for example "@3|Click" gives path = the
									// path of @3 and value = that path + "|Click".
									int bar = value.IndexOf('|');
									if (bar > 0)
									{
										path = paths.getProperty(value.Substring(0, bar), value.Substring(0, bar));
										value = path + value.Substring(bar);
									}
								}
								CATDialog widget = CATDialog.findDialog(session, path);
								// Every named widget must exist and be shown before anything is
								// posted; the reported line number counts from one.
								if (widget == null || !widget.isDisplayed())
								{
									iSupport.printTrace("CATReplay: line " + (i + 1) + ": widget [" + path + "] is not shown");
									return RC_REPLAY_FAILED;
								}
								parameters.put(key, value);
							}
							catjdghtml.CATHTMLRenderer.getRenderer(window).post(parameters, null);
						}
						// A page is rendered after every event, open or post, before the next line
						// is read.
						catjdghtml.CATHTMLRenderer.getRenderer(window).renderPage();
					}
					catch (System.Exception e)
					{
						// Exceptions that are not Java throwables are wrapped in one carrying only
						// their message.
						iSupport.printStack("CATReplay: line " + (i + 1) + " failed", e as java.lang.Throwable != null ? (java.lang.Throwable) e : new java.lang.Throwable(e.Message));
						return RC_REPLAY_FAILED;
					}
					events++;
				}
			}
			finally
			{
				// Runs on success and on every early return inside the loop.
				CATSession.setCurrentSession(null);
			}
			iSupport.printTrace("CATReplay: " + name + " replayed, " + events + " events");
			return CATIOdt.RC_OK;
		}

		private static java.util.Properties readAliases(CATIOdtSupport iSupport, System.String iName)
		{
			java.util.Properties aliases = new java.util.Properties();
			java.io.InputStream input;
			try
			{
				input = iSupport.readOdtInFile(iName);
			}
			catch (java.io.IOException)
			{
				// A file that can't be opened gives an empty table, so lookups fall back to the
				// text itself.
				return aliases;
			}
			try
			{
				aliases.load(input);
			}
			finally
			{
				CATTools.closeSafe(input);
			}
			return aliases;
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
	}
}
