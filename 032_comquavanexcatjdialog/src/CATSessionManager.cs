using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The command windows of a session, by name, and the browser windows a page is to open.
	/// </summary>
	public class CATSessionManager
	{
		public const System.String MAIN_WINDOW = "main";

		private CATSession _session;
		private java.util.Hashtable _windows = new java.util.Hashtable();
		private java.util.Vector _urlWindows = new java.util.Vector();
		private int _count;

		private CATSessionManager(CATSession iSession)
		{
			_session = iSession;
		}

		public static CATSessionManager getSessionManager(CATSession iSession)
		{
			lock (iSession)
			{
				CATSessionManager manager = (CATSessionManager) iSession.getProperty("CATSessionManager");
				if (manager == null)
				{
					manager = new CATSessionManager(iSession);
					iSession.setProperty("CATSessionManager", manager);
				}
				return manager;
			}
		}

		public virtual CATDocumentManager getCommandWindow(System.String iName)
		{
			return (CATDocumentManager) _windows.get(iName);
		}

		public virtual java.util.Enumeration getCommandWindows()
		{
			return _windows.elements();
		}

		/// <summary>
		/// A new empty window; a null name gets one of its own.
		/// </summary>
		public virtual CATDocumentManager newCommandWindow(System.String iName, bool iShow)
		{
			lock (this)
			{
				if (iName == null)
					iName = "Window" + (++_count);
				CATDocumentManager window = new CATDocumentManager(_session, iName);
				_windows.put(iName, window);
				return window;
			}
		}

		public virtual CATDocumentManager getMainWindow()
		{
			lock (this)
			{
				CATDocumentManager window = getCommandWindow(MAIN_WINDOW);
				return (window != null) ? window : newCommandWindow(MAIN_WINDOW, true);
			}
		}

		/// <summary>
		/// Asks the next page to open that URL in a browser window of that name and size.
		/// </summary>
		public virtual void newURLWindow(System.String iName, System.String iURL, CATSize iSize)
		{
			_urlWindows.addElement(new System.Object[] { iName, iURL, iSize });
		}

		/// <summary>
		/// The browser windows asked for since the last page, each {name, URL, size}.
		/// </summary>
		public virtual System.Object[] takeURLWindows()
		{
			System.Object[] windows = new System.Object[_urlWindows.size()];
			_urlWindows.copyInto(windows);
			_urlWindows.removeAllElements();
			return windows;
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
