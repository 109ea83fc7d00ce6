using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyenv
{
	/// <summary>
	/// A named environment of the portal. A value is looked up in the values set on this
	/// environment, then in the process environment, then falls back to the caller's default.
	/// CATInstallPath defaults to the program's output folder, the one that holds resources/.
	/// The values set on a named environment are kept in resources/env/&lt;Name&gt;.CATEnv
	/// (NAME=value lines) under CATInstallPath: read when it is made, written by save.
	/// </summary>
	public class CATEnvironment
	{
		public const System.String DEFAULT_NAME = "CATJSystem";
		public const System.String INSTALL_PATH = "CATInstallPath";
		public const System.String ENV_FOLDER = "resources/env";
		public const System.String ENV_EXTENSION = ".CATEnv";

		private System.String _name;
		private java.util.Hashtable _values = new java.util.Hashtable();

		public CATEnvironment() : this(DEFAULT_NAME)
		{
		}

		public CATEnvironment(System.String iName)
		{
			_name = (iName != null) ? iName : DEFAULT_NAME;
			java.io.File file = CATUtilities.searchFile(getValue(INSTALL_PATH, null), ENV_FOLDER + "/" + _name + ENV_EXTENSION);
			if (file == null)
				return;
			try
			{
				java.util.Properties values = new java.util.Properties();
				java.io.InputStream input = new java.io.FileInputStream(file);
				try
				{
					values.load(input);
				}
				finally
				{
					input.close();
				}
				_values.putAll(values);
			}
			catch (java.io.IOException e)
			{
				throw new CATEnvException(e, "Can't read " + file.getPath());
			}
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public virtual System.String getValue(System.String iName, System.String iDefault)
		{
			if (iName == null)
				return iDefault;
			System.String value = (System.String) _values.get(iName);
			if (value != null)
				return value;
			value = System.Environment.GetEnvironmentVariable(iName);
			if (value != null)
				return value;
			if (iName.Equals(INSTALL_PATH))
				return getDefaultInstallPath();
			return iDefault;
		}

		/// <summary>
		/// Sets the value for this environment only; a null value removes it, so the process
		/// environment shows through again.
		/// </summary>
		public virtual void setValue(System.String iName, System.String iValue)
		{
			if (iValue == null)
				_values.remove(iName);
			else
				_values.put(iName, iValue);
		}

		/// <summary>
		/// The names of the values set on this environment, sorted.
		/// </summary>
		public virtual System.String[] getVariables()
		{
			java.util.Vector names = new java.util.Vector();
			for (java.util.Enumeration e = _values.keys(); e.hasMoreElements(); )
				names.addElement(e.nextElement());
			CATUtilities.sort(names);
			System.String[] result = new System.String[names.size()];
			names.copyInto(result);
			return result;
		}

		public virtual void delVariable(System.String iName)
		{
			if (iName != null)
				_values.remove(iName);
		}

		/// <summary>
		/// Replaces the text by the value in each value set on this environment, e.g. "%USER%" by
		/// a user's name.
		/// </summary>
		public virtual void substitute(System.String iText, System.String iValue)
		{
			for (java.util.Enumeration e = _values.keys(); e.hasMoreElements(); )
			{
				System.String name = (System.String) e.nextElement();
				_values.put(name, ((System.String) _values.get(name)).Replace(iText, iValue));
			}
		}

		/// <summary>
		/// Writes the values set on this environment to its file, under the first root of
		/// CATInstallPath.
		/// </summary>
		public virtual void save()
		{
			System.String installPath = getValue(INSTALL_PATH, ".");
			java.util.StringTokenizer roots = new java.util.StringTokenizer(installPath, ";" + java.io.File.pathSeparator);
			java.io.File folder = new java.io.File(roots.hasMoreTokens() ? roots.nextToken().Trim() : ".", ENV_FOLDER);
			try
			{
				folder.mkdirs();
				java.util.Properties values = new java.util.Properties();
				values.putAll(_values);
				java.io.OutputStream output = new java.io.FileOutputStream(new java.io.File(folder, _name + ENV_EXTENSION));
				try
				{
					values.store(output, _name);
				}
				finally
				{
					output.close();
				}
			}
			catch (java.io.IOException e)
			{
				throw new CATEnvException(e, "Can't write the environment " + _name);
			}
		}

		private static System.String getDefaultInstallPath()
		{
			System.String path = System.AppContext.BaseDirectory;
			return path.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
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
