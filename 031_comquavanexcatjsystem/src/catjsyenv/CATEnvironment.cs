using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyenv
{
	/// <summary>
	/// A named environment of the portal. A value is looked up in the values set on this
	/// environment, then in the process environment, then falls back to the caller's default.
	/// CATInstallPath defaults to the program's output folder, the one that holds resources/.
	/// </summary>
	public class CATEnvironment
	{
		public const System.String DEFAULT_NAME = "CATJSystem";
		public const System.String INSTALL_PATH = "CATInstallPath";

		private System.String _name;
		private java.util.Hashtable _values = new java.util.Hashtable();

		public CATEnvironment() : this(DEFAULT_NAME)
		{
		}

		public CATEnvironment(System.String iName)
		{
			_name = (iName != null) ? iName : DEFAULT_NAME;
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
