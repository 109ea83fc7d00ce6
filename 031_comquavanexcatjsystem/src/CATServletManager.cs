using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The portal's servlet server: serves the servlets named in resources/servlets.properties
	/// ("name = full.Class.Name", one instance each) on 127.0.0.1, a request to /&lt;name&gt;/... going
	/// to that servlet with the rest of the path. Each browser gets its own session, kept by a
	/// cookie; while a request is served, it is the current session of its thread, and the request's
	/// cookies are its volatile property "CATCookies" (a CATCookie[]).
	/// </summary>
	public class CATServletManager
	{
		public const System.String SERVLETS = "resources/servlets.properties";
		public const System.String COOKIE = "CATSessionID";

		private static CATServletManager _manager;

		private int _port;
		private java.util.Properties _names = new java.util.Properties();
		private java.util.Hashtable _servlets = new java.util.Hashtable();
		private java.util.Hashtable _sessions = new java.util.Hashtable();
		private System.Net.HttpListener _listener;
		private static java.util.Vector _listeners = new java.util.Vector();

		public CATServletManager(int iPort)
		{
			_port = iPort;
			java.io.File file = CATUtilities.searchFile(CATSession.getCurrentSession().getEnv().getValue("CATInstallPath", null), SERVLETS);
			if (file != null)
			{
				java.io.InputStream input = new java.io.FileInputStream(file);
				try
				{
					_names.load(input);
				}
				finally
				{
					input.close();
				}
			}
		}

		/// <summary>
		/// Starts the portal: the port from the first argument, else the environment value
		/// CATServletPort, else 8080; serves until the process is stopped.
		/// </summary>
		public static void main(System.String[] args)
		{
			System.String port = (args.Length > 0) ? args[0] : CATSession.getCurrentSession().getEnv().getValue("CATServletPort", "8080");
			CATServletManager manager = new CATServletManager(java.lang.Integer.parseInt(port));
			manager.start();
			java.lang.System.@out.println("Portal on " + getURI(null, "portal"));
			java.lang.System.@out.flush();
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
		}

		/// <summary>
		/// The URI of the servlet of that name on the running server.
		/// </summary>
		public static System.String getURI(CATSession iSession, System.String iName)
		{
			int port = (_manager != null) ? _manager._port : java.lang.Integer.parseInt(CATSession.getCurrentSession().getEnv().getValue("CATServletPort", "8080"));
			return "http://127.0.0.1:" + port + "/" + iName;
		}

		public virtual int getPort()
		{
			return _port;
		}

		public virtual void start()
		{
			_listener = new System.Net.HttpListener();
			_listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
			_listener.Start();
			_manager = this;
			System.Threading.Thread thread = new System.Threading.Thread(serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public virtual void stop()
		{
			_listener.Stop();
			_listener.Close();
			if (_manager == this)
				_manager = null;
		}

		private void serve()
		{
			while (_listener.IsListening)
			{
				System.Net.HttpListenerContext context;
				try
				{
					context = _listener.GetContext();
				}
				catch (System.Exception)
				{
					return;
				}
				System.Threading.ThreadPool.QueueUserWorkItem(_ => handle(context));
			}
		}

		/// <summary>
		/// The servlet of that name, created on first use; null when none is registered.
		/// </summary>
		public virtual CATServlet getServlet(System.String iName)
		{
			lock (_servlets)
			{
				CATServlet servlet = (CATServlet) _servlets.get(iName);
				System.String cls = _names.getProperty(iName);
				if (servlet == null && cls != null)
				{
					System.Type type = java.lang.Class.findType(cls.Trim());
					if (type == null)
						return null;
					servlet = (CATServlet) System.Activator.CreateInstance(type);
					_servlets.put(iName, servlet);
				}
				return servlet;
			}
		}

		/// <summary>
		/// Tells the listener of every request served from now on.
		/// </summary>
		public static void addRequestListener(CATRequestListener iListener)
		{
			lock (_listeners)
			{
				if (!_listeners.contains(iListener))
					_listeners.addElement(iListener);
			}
		}

		public static void removeRequestListener(CATRequestListener iListener)
		{
			lock (_listeners)
			{
				_listeners.removeElement(iListener);
			}
		}

		/// <summary>
		/// Serves one request of the session with the servlet of that name, the session being the
		/// thread's current one meanwhile, and tells the listeners there were when it came; a request given in
		/// the process (a replay) is served the same way as one from a browser.
		/// </summary>
		public virtual void service(System.String iServlet, System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			CATServlet servlet = getServlet(iServlet);
			if (servlet == null)
			{
				iRequest.sendError(404);
				return;
			}
			lock (iSession)
			{
				CATSession.setCurrentSession(iSession);
				try
				{
					iSession.setProperty("HTTP.Server", "http://127.0.0.1:" + _port);
					CATRequestListener[] listeners;
					lock (_listeners)
					{
						listeners = new CATRequestListener[_listeners.size()];
						_listeners.copyInto(listeners);
					}
					servlet.request(iPathInfo, iSession, iRequest);
					for (int i = 0; i < listeners.Length; i++)
						listeners[i].requestServed(iServlet, iPathInfo, iSession, iRequest);
				}
				finally
				{
					CATSession.setCurrentSession(null);
					iSession.clearVolatileProperties();
				}
			}
		}

		private CATSession getSession(System.Net.HttpListenerContext iContext)
		{
			System.Net.Cookie cookie = iContext.Request.Cookies[COOKIE];
			lock (_sessions)
			{
				CATSession session = (cookie != null) ? (CATSession) _sessions.get(cookie.Value) : null;
				if (session == null)
				{
					System.String id = System.Guid.NewGuid().ToString("N");
					session = new CATSession(CATSession.getCurrentSession().getUserID(), new com.quavanex.catjsystem.catjsyenv.CATEnvironment());
					session.setProperty("HTTP.Session", id);
					_sessions.put(id, session);
					iContext.Response.Headers.Add("Set-Cookie", COOKIE + "=" + id + "; Path=/");
				}
				return session;
			}
		}

		private void handle(System.Net.HttpListenerContext iContext)
		{
			CATHttpServletRequest request = null;
			try
			{
				System.String path = iContext.Request.Url.AbsolutePath;
				int slash = path.IndexOf('/', 1);
				System.String name = System.Uri.UnescapeDataString((slash > 0) ? path.Substring(1, slash - 1) : path.Substring(1));
				System.String pathInfo = (slash > 0) ? System.Uri.UnescapeDataString(path.Substring(slash)) : "";
				CATSession session = getSession(iContext);
				request = new CATHttpServletRequest(iContext);
				lock (session)
				{
					session.setVolatileProperty("HTTP.Files", request.getFiles());
					System.Net.CookieCollection cookies = iContext.Request.Cookies;
					CATCookie[] catCookies = new CATCookie[cookies.Count];
					for (int i = 0; i < catCookies.Length; i++)
						catCookies[i] = new CATCookie(cookies[i].Name, cookies[i].Value, null, null);
					session.setVolatileProperty("CATCookies", catCookies);
					service(name, pathInfo, session, request);
				}
			}
			catch (System.Exception e)
			{
				CATTrace.getTrace("CATServletManager").printStackTrace(e);
				if (request != null)
					request.sendError(500);
			}
			finally
			{
				if (request != null)
					request.send();
			}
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
