using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The session of one user: its environment, its message catalog and its properties. The
	/// current session is that of the browser whose request the thread serves, else the session
	/// of the process: the user running the program, with the default environment.
	/// </summary>
	public class CATSession
	{
		private static CATSession _processSession;
		[System.ThreadStatic]
		private static CATSession _threadSession;

		private System.String _userID;
		private CATEnvironment _env;
		private CATMessageCatalog _catalog;
		private com.quavanex.catjsystem.catjsypo.CATPO _po;
		/// <summary>
		/// Properties live as long as the session; volatile ones are the per-request values
		/// (cookies, tokens) kept apart from them.
		/// </summary>
		private java.util.Hashtable _properties = new java.util.Hashtable();
		private java.util.Hashtable _volatileProperties = new java.util.Hashtable();

		public CATSession(System.String iUserID, CATEnvironment iEnv)
		{
			_userID = iUserID;
			_env = (iEnv != null) ? iEnv : new CATEnvironment();
		}

		/// <summary>
		/// The session of the request this thread serves, else the session of the process.
		/// </summary>
		public static CATSession getCurrentSession()
		{
			if (_threadSession != null)
				return _threadSession;
			lock (typeof(CATSession))
			{
				if (_processSession == null)
					_processSession = new CATSession(System.Environment.UserName, new CATEnvironment());
				return _processSession;
			}
		}

		/// <summary>
		/// Binds the session to this thread while it serves a request; null unbinds it.
		/// </summary>
		public static void setCurrentSession(CATSession iSession)
		{
			_threadSession = iSession;
		}

		public virtual CATEnvironment getEnv()
		{
			return _env;
		}

		public virtual System.String getUserID()
		{
			return _userID;
		}

		public virtual CATMessageCatalog getMessageCatalog()
		{
			lock (this)
			{
				if (_catalog == null)
					_catalog = new CATMessageCatalog(_env);
				return _catalog;
			}
		}

		/// <summary>
		/// The people and organization of the session's environment, read once.
		/// </summary>
		public virtual com.quavanex.catjsystem.catjsypo.CATPO getPO()
		{
			lock (this)
			{
				if (_po == null)
					_po = new com.quavanex.catjsystem.catjsypo.CATPO(_env);
				return _po;
			}
		}

		public virtual System.Object getProperty(System.String iName)
		{
			return _properties.get(iName);
		}

		/// <summary>
		/// A null value removes the property.
		/// </summary>
		public virtual void setProperty(System.String iName, System.Object iValue)
		{
			if (iValue == null)
				_properties.remove(iName);
			else
				_properties.put(iName, iValue);
		}

		public virtual void removeProperty(System.String iName)
		{
			_properties.remove(iName);
		}

		public virtual System.Object getVolatileProperty(System.String iName)
		{
			return _volatileProperties.get(iName);
		}

		public virtual void setVolatileProperty(System.String iName, System.Object iValue)
		{
			if (iValue == null)
				_volatileProperties.remove(iName);
			else
				_volatileProperties.put(iName, iValue);
		}

		/// <summary>
		/// Ends the values of the request served (volatile properties).
		/// </summary>
		public virtual void clearVolatileProperties()
		{
			_volatileProperties.clear();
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
