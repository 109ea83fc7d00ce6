using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjdbc;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypersistency;

namespace com.quavanex.catjsystem.catjsyeventlog
{
	/// <summary>
	/// The event log of an environment. Its database connection (URL, user, password, driver) and
	/// its thematics are kept, by save, in the administrator's setting repository CATEventLog. While
	/// it is active it logs each request the servlet manager serves as an event of the thematic of
	/// the servlet (severity ERROR for an answer of status 400 and more, else INFO), into the table
	/// CATEVENTLOG of its database, made when missing; a new thematic gets the default activity.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/catjsystem/CATRequestListener;")]
	public class CATEventManagerImpl : CATRequestListener
	{
		public const System.String REPOSITORY = "CATEventLog";

		private CATSetting _setting;
		private System.String[] _driver;
		private bool _active;
		private bool _defaultGlobal;
		private int _defaultMask;
		private java.util.Hashtable _thematics = new java.util.Hashtable();
		private java.util.Vector _names = new java.util.Vector();
		private Connection _connection;

		public CATEventManagerImpl(CATEnvironment iEnv)
		{
			_setting = new CATSetting(iEnv, true);
			System.String url = _setting.getString(REPOSITORY, "ConnectionURL", null);
			if (url != null)
				_driver = new System.String[] { url, _setting.getString(REPOSITORY, "ConnectionUser", ""), _setting.getString(REPOSITORY, "ConnectionPassword", ""), _setting.getString(REPOSITORY, "ConnectionDriver", "") };
			_defaultGlobal = _setting.getBoolean(REPOSITORY, "DefaultGlobalActivity", true);
			_defaultMask = _setting.getInt(REPOSITORY, "DefaultActivity", CATEvent.ERROR | CATEvent.WARNING | CATEvent.INFO | CATEvent.STATS);
			CATSetting.CATAttribute[] attributes = _setting.getAttributes(REPOSITORY);
			for (int i = 0; attributes != null && i < attributes.Length; i++)
				if (attributes[i]._name.StartsWith("Thematics.", StringComparison.Ordinal))
				{
					System.String[] state = _setting.getString(REPOSITORY, attributes[i]._name, "true,15").Split(',');
					addThematics(new CATEventThematics(attributes[i]._name.Substring(10), "true".Equals(state[0]), java.lang.Integer.parseInt(state[1])));
				}
		}

		private void addThematics(CATEventThematics iThematics)
		{
			_thematics.put(iThematics.getName(), iThematics);
			_names.addElement(iThematics.getName());
		}

		/// <summary>
		/// {URL, user, password, driver}, as far as they are given; null when no connection is.
		/// </summary>
		public virtual System.String[] getConnectionDriver()
		{
			return _driver;
		}

		public virtual void setConnectionDriver(System.String[] iDriver)
		{
			lock (this)
			{
				_driver = iDriver;
				closeConnection();
			}
		}

		/// <summary>
		/// The connection's name, its URL; null when none is given.
		/// </summary>
		public virtual System.String getConnectionName()
		{
			return (_driver != null && _driver.Length > 0) ? _driver[0] : null;
		}

		public virtual bool isActive()
		{
			return _active;
		}

		/// <summary>
		/// Starts (its table made when missing) or stops logging the requests.
		/// </summary>
		public virtual void setActive(bool iActive)
		{
			if (iActive)
			{
				lock (this)
				{
					getConnection();
				}
				CATServletManager.addRequestListener(this);
			}
			else
				CATServletManager.removeRequestListener(this);
			_active = iActive;
		}

		public virtual bool getDefaultThematicsGlobalActivity()
		{
			return _defaultGlobal;
		}

		public virtual void setDefaultThematicsGlobalActivity(bool iActive)
		{
			_defaultGlobal = iActive;
		}

		public virtual bool getDefaultThematicsActivity(int iSeverity)
		{
			return (_defaultMask & iSeverity) != 0;
		}

		public virtual void setDefaultThematicsActivity(int iSeverity, bool iActive)
		{
			_defaultMask = iActive ? (_defaultMask | iSeverity) : (_defaultMask & ~iSeverity);
		}

		/// <summary>
		/// The thematics (CATEventThematics) in the order they came.
		/// </summary>
		public virtual java.util.Enumeration getThematics()
		{
			lock (_thematics)
			{
				java.util.Vector thematics = new java.util.Vector();
				for (int i = 0; i < _names.size(); i++)
					thematics.addElement(_thematics.get(_names.elementAt(i)));
				return thematics.elements();
			}
		}

		public virtual CATEventThematics getThematics(System.String iName)
		{
			lock (_thematics)
			{
				CATEventThematics thematics = (CATEventThematics) _thematics.get(iName);
				if (thematics == null)
				{
					thematics = new CATEventThematics(iName, _defaultGlobal, _defaultMask);
					addThematics(thematics);
				}
				return thematics;
			}
		}

		/// <summary>
		/// Keeps the connection, the defaults and the thematics in the setting repository.
		/// </summary>
		public virtual void save()
		{
			System.String[] keys = new System.String[] { "ConnectionURL", "ConnectionUser", "ConnectionPassword", "ConnectionDriver" };
			for (int i = 0; i < keys.Length; i++)
				_setting.setAttribute(REPOSITORY, keys[i], (_driver != null && i < _driver.Length) ? _driver[i] : null, 0);
			_setting.setAttribute(REPOSITORY, "DefaultGlobalActivity", _defaultGlobal, 0);
			_setting.setAttribute(REPOSITORY, "DefaultActivity", new java.lang.Integer(_defaultMask), 0);
			for (java.util.Enumeration e = getThematics(); e.hasMoreElements(); )
			{
				CATEventThematics thematics = (CATEventThematics) e.nextElement();
				_setting.setAttribute(REPOSITORY, "Thematics." + thematics.getName(), (thematics.isActive() ? "true," : "false,") + thematics.getMask(), 0);
			}
			_setting.saveRepo(REPOSITORY);
		}

		/// <summary>
		/// The connection to the event log's database, opened when needed; its table is made when
		/// missing. Callers hold the manager's lock while they use it.
		/// </summary>
		public virtual Connection getConnection()
		{
			if (_connection != null)
				return _connection;
			if (getConnectionName() == null)
				throw new CATError("CATEventLog", "No connection is given to the event log");
			Connection connection = DriverManager.getConnection(_driver[0], _driver.Length > 1 ? _driver[1] : "", _driver.Length > 2 ? _driver[2] : "");
			CATTableDef table = CATEvent.getStaticTableDef();
			CATColumn[] columns = table.getColumns();
			System.Text.StringBuilder sql = new System.Text.StringBuilder("CREATE TABLE IF NOT EXISTS " + table.getName() + " (`" + columns[0].getName() + "` INT AUTO_INCREMENT PRIMARY KEY");
			for (int i = 1; i < columns.Length; i++)
				sql.Append(", `").Append(columns[i].getName()).Append("` ").Append(columns[i].getSQLType());
			Statement statement = connection.createStatement();
			try
			{
				statement.executeUpdate(sql.Append(")").ToString());
			}
			finally
			{
				statement.close();
			}
			_connection = connection;
			return _connection;
		}

		private void closeConnection()
		{
			if (_connection != null)
				_connection.close();
			_connection = null;
		}

		/// <summary>
		/// Writes an event when the log is active and its thematic logs its severity.
		/// </summary>
		public virtual void log(System.String iThematics, int iSeverity, System.String iName, System.String iUser, System.String iText, int iStatus)
		{
			CATEventThematics thematics = getThematics(iThematics);
			if (!_active || !thematics.isActive() || !thematics.isActive(iSeverity))
				return;
			CATColumn[] columns = CATEvent.getStaticTableDef().getColumns();
			java.util.Date now = new java.util.Date();
			System.Object[] values = new System.Object[] { iName, iThematics, new java.lang.Integer(iSeverity), now, now, iUser, iText, new java.lang.Integer(iStatus) };
			System.Text.StringBuilder names = new System.Text.StringBuilder();
			for (int i = 1; i < columns.Length; i++)
				names.Append(i > 1 ? ", `" : "`").Append(columns[i].getName()).Append('`');
			lock (this)
			{
				try
				{
					PreparedStatement statement = getConnection().prepareStatement("INSERT INTO " + CATEvent.getStaticTableDef().getName() + " (" + names + ") VALUES (?, ?, ?, ?, ?, ?, ?, ?)");
					try
					{
						for (int i = 1; i < columns.Length; i++)
							statement.setString(i, columns[i].toSQL(values[i - 1]));
						statement.executeUpdate();
					}
					finally
					{
						statement.close();
					}
				}
				catch (java.sql.SQLException e)
				{
					CATTrace.getTrace("CATEventLog").printStackTrace(e);
					closeConnection();
				}
			}
		}

		public virtual void requestServed(System.String iServlet, System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			CATHttpServletRequest request = iRequest as CATHttpServletRequest;
			int status = (request != null) ? request.getStatus() : 200;
			log(iServlet, (status >= 400) ? CATEvent.ERROR : CATEvent.INFO, iServlet, iSession.getUserID(), iPathInfo, status);
		}
	}
}
