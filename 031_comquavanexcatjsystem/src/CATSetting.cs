using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Setting repositories, each a plain properties file &lt;repository&gt;.CATSettings. The
	/// administrator's files are in resources/settings under CATInstallPath; a user's files are in
	/// CATUserSettingPath (a folder, relative to the administrator's one unless absolute; "user"
	/// when unset). A user reads his own value, else the administrator's one, and the
	/// administrator's value when the administrator locked it. Values are written with the set
	/// methods and kept on disk by saveRepo.
	/// </summary>
	public class CATSetting
	{
		public const System.String SETTING_FOLDER = "resources/settings";
		public const System.String SETTING_EXTENSION = ".CATSettings";
		private const System.String LOCK_SUFFIX = ".lock";
		/// <summary>
		/// The type of a value not written as a string: 2 integer, 3 float, 4 double, 5 short,
		/// 6 boolean, 7 long, 8 xml (CATAttribute._type; 1 is a string).
		/// </summary>
		private const System.String TYPE_SUFFIX = ".type";

		private CATEnvironment _env;
		private bool _administrator;
		/// <summary>
		/// Per repository, the values of this setting's own file, and the administrator's values
		/// (the same table for an administrator).
		/// </summary>
		private java.util.Hashtable _own = new java.util.Hashtable();
		private java.util.Hashtable _admin = new java.util.Hashtable();

		public CATSetting(CATEnvironment iEnv, bool iAdministrator)
		{
			_env = iEnv;
			_administrator = iAdministrator;
		}

		private java.io.File getAdminFolder()
		{
			java.util.StringTokenizer roots = new java.util.StringTokenizer(_env.getValue("CATInstallPath", "."), ";" + java.io.File.pathSeparator);
			return new java.io.File(roots.hasMoreTokens() ? roots.nextToken().Trim() : ".", SETTING_FOLDER);
		}

		private java.io.File getOwnFolder()
		{
			if (_administrator)
				return getAdminFolder();
			java.io.File folder = new java.io.File(_env.getValue("CATUserSettingPath", "user"));
			return folder.isAbsolute() ? folder : new java.io.File(getAdminFolder(), folder.getPath());
		}

		private java.util.Properties load(java.io.File iFolder, System.String iRepo)
		{
			java.util.Properties values = new java.util.Properties();
			java.io.File file = new java.io.File(iFolder, iRepo + SETTING_EXTENSION);
			if (!file.exists())
				return values;
			try
			{
				java.io.InputStream input = new java.io.FileInputStream(file);
				try
				{
					values.load(input);
				}
				finally
				{
					input.close();
				}
			}
			catch (java.io.IOException e)
			{
				throw new CATSettingException(e, iRepo, "CATSetting", e.getMessage());
			}
			return values;
		}

		private java.util.Properties getOwn(System.String iRepo)
		{
			lock (this)
			{
				java.util.Properties values = (java.util.Properties) _own.get(iRepo);
				if (values == null)
				{
					values = load(getOwnFolder(), iRepo);
					_own.put(iRepo, values);
					_admin.put(iRepo, _administrator ? values : load(getAdminFolder(), iRepo));
				}
				return values;
			}
		}

		private System.String getValue(System.String iRepo, System.String iName)
		{
			java.util.Properties own = getOwn(iRepo);
			java.util.Properties admin = (java.util.Properties) _admin.get(iRepo);
			if (admin.getProperty(iName + LOCK_SUFFIX) != null)
				return admin.getProperty(iName);
			System.String value = own.getProperty(iName);
			return (value != null) ? value : admin.getProperty(iName);
		}

		/// <summary>
		/// Sets a value (String, Integer, Boolean...) in memory. An administrator locks it with
		/// a non-zero iLock; a user can't change a locked value.
		/// </summary>
		public virtual void setAttribute(System.String iRepo, System.String iName, System.Object iValue, int iLock)
		{
			java.util.Properties own = getOwn(iRepo);
			if (!_administrator && ((java.util.Properties) _admin.get(iRepo)).getProperty(iName + LOCK_SUFFIX) != null)
				throw new CATSettingException(iRepo, "CATSetting", iName + " is locked");
			own.remove(iName + TYPE_SUFFIX);
			if (iValue == null)
				own.remove(iName);
			else if (iValue is sbyte[])
				own.put(iName, System.Text.Encoding.UTF8.GetString((byte[]) (System.Array) iValue));
			else
				own.put(iName, (iValue is bool) ? ((bool) iValue ? "true" : "false") : iValue.ToString());
			int type = typeOf(iValue);
			if (iValue != null && type != 1)
				own.put(iName + TYPE_SUFFIX, "" + type);
			if (_administrator)
			{
				if (iLock != 0)
					own.put(iName + LOCK_SUFFIX, "1");
				else
					own.remove(iName + LOCK_SUFFIX);
			}
		}

		/// <summary>
		/// Writes the repository's values of this setting to its file.
		/// </summary>
		public virtual void saveRepo(System.String iRepo)
		{
			java.util.Properties own = getOwn(iRepo);
			java.io.File folder = getOwnFolder();
			try
			{
				folder.mkdirs();
				java.io.OutputStream output = new java.io.FileOutputStream(new java.io.File(folder, iRepo + SETTING_EXTENSION));
				try
				{
					own.store(output, iRepo);
				}
				finally
				{
					output.close();
				}
			}
			catch (java.io.IOException e)
			{
				throw new CATSettingException(e, iRepo, "CATSetting", e.getMessage());
			}
		}

		private static int typeOf(System.Object iValue)
		{
			if (iValue is java.lang.Integer || iValue is int)
				return 2;
			if (iValue is java.lang.Float || iValue is float)
				return 3;
			if (iValue is java.lang.Double || iValue is double)
				return 4;
			if (iValue is java.lang.Short || iValue is short)
				return 5;
			if (iValue is java.lang.Boolean || iValue is bool)
				return 6;
			if (iValue is java.lang.Long || iValue is long)
				return 7;
			if (iValue is sbyte[])
				return 8;
			return 1;
		}

		/// <summary>
		/// Forgets the values not saved: the repository is read again from its file.
		/// </summary>
		public virtual void resetRepo(System.String iRepo)
		{
			lock (this)
			{
				_own.remove(iRepo);
				_admin.remove(iRepo);
			}
			getOwn(iRepo);
		}

		/// <summary>
		/// Removes a value of this setting (in memory, until saveRepo).
		/// </summary>
		public virtual void delete(System.String iRepo, System.String iName, int iLock)
		{
			setAttribute(iRepo, iName, null, iLock);
		}

		/// <summary>
		/// The values a repository holds for this setting (its own and the administrator's), by
		/// name, with their type and lock; null when it holds none.
		/// </summary>
		public virtual CATAttribute[] getAttributes(System.String iRepo)
		{
			java.util.Properties own = getOwn(iRepo);
			java.util.Properties admin = (java.util.Properties) _admin.get(iRepo);
			java.util.Vector names = new java.util.Vector();
			java.util.Properties[] tables = new java.util.Properties[] { admin, own };
			for (int t = 0; t < tables.Length; t++)
				for (java.util.Enumeration e = tables[t].keys(); e.hasMoreElements(); )
				{
					System.String name = (System.String) e.nextElement();
					if (!name.EndsWith(LOCK_SUFFIX, StringComparison.Ordinal) && !name.EndsWith(TYPE_SUFFIX, StringComparison.Ordinal) && !names.contains(name))
						names.addElement(name);
				}
			if (names.isEmpty())
				return null;
			CATUtilities.sort(names);
			CATAttribute[] attributes = new CATAttribute[names.size()];
			for (int i = 0; i < attributes.Length; i++)
			{
				System.String name = (System.String) names.elementAt(i);
				System.String type = (own.getProperty(name) != null && admin.getProperty(name + LOCK_SUFFIX) == null) ? own.getProperty(name + TYPE_SUFFIX) : admin.getProperty(name + TYPE_SUFFIX);
				attributes[i] = new CATAttribute(name, (type != null) ? java.lang.Integer.parseInt(type) : 1, (admin.getProperty(name + LOCK_SUFFIX) != null) ? 1 : 0);
			}
			return attributes;
		}

		public virtual System.String getString(System.String iRepo, System.String iName, System.String iDefault)
		{
			System.String value = getValue(iRepo, iName);
			return (value != null) ? value : iDefault;
		}

		public virtual int getInt(System.String iRepo, System.String iName, int iDefault)
		{
			System.String value = getValue(iRepo, iName);
			if (value == null)
				return iDefault;
			try
			{
				return java.lang.Integer.parseInt(value.Trim());
			}
			catch (java.lang.NumberFormatException e)
			{
				throw new CATSettingException(e, iRepo, "CATSetting", iName + " is not an integer: " + value);
			}
		}

		public virtual long getLong(System.String iRepo, System.String iName, long iDefault)
		{
			System.String value = getValue(iRepo, iName);
			if (value == null)
				return iDefault;
			try
			{
				return java.lang.Long.parseLong(value.Trim());
			}
			catch (java.lang.NumberFormatException e)
			{
				throw new CATSettingException(e, iRepo, "CATSetting", iName + " is not a long: " + value);
			}
		}

		public virtual short getShort(System.String iRepo, System.String iName, short iDefault)
		{
			return (short) getLong(iRepo, iName, iDefault);
		}

		public virtual double getDouble(System.String iRepo, System.String iName, double iDefault)
		{
			System.String value = getValue(iRepo, iName);
			if (value == null)
				return iDefault;
			double result;
			if (!System.Double.TryParse(value.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
				throw new CATSettingException(iRepo, "CATSetting", iName + " is not a number: " + value);
			return result;
		}

		public virtual float getFloat(System.String iRepo, System.String iName, float iDefault)
		{
			return (float) getDouble(iRepo, iName, iDefault);
		}

		/// <summary>
		/// An XML value, as its UTF-8 bytes.
		/// </summary>
		public virtual sbyte[] getXML(System.String iRepo, System.String iName, sbyte[] iDefault)
		{
			System.String value = getValue(iRepo, iName);
			return (value != null) ? (sbyte[]) (System.Array) System.Text.Encoding.UTF8.GetBytes(value) : iDefault;
		}

		public virtual bool getBoolean(System.String iRepo, System.String iName, bool iDefault)
		{
			System.String value = getValue(iRepo, iName);
			return (value != null) ? value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) : iDefault;
		}

		public virtual void setString(System.String iRepo, System.String iName, System.String iValue, sbyte iLock)
		{
			setAttribute(iRepo, iName, iValue, iLock);
		}

		public virtual void setInt(System.String iRepo, System.String iName, int iValue)
		{
			setAttribute(iRepo, iName, new java.lang.Integer(iValue), 0);
		}

		public virtual void setInt(System.String iRepo, System.String iName, int iValue, sbyte iLock)
		{
			setAttribute(iRepo, iName, new java.lang.Integer(iValue), iLock);
		}

		public virtual void setBoolean(System.String iRepo, System.String iName, bool iValue, sbyte iLock)
		{
			setAttribute(iRepo, iName, iValue, iLock);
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
		/// A value of a repository: its name, type (1 string ... 8 xml, see TYPE_SUFFIX) and
		/// whether the administrator locked it.
		/// </summary>
		public class CATAttribute
		{
			public System.String _name;
			public int _type;
			public int _lock;

			public CATAttribute(System.String iName, int iType, int iLock)
			{
				_name = iName;
				_type = iType;
				_lock = iLock;
			}
		}
	}
}
