using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// A table kept in a database: its name and its columns.
	/// </summary>
	public class CATTableDef
	{
		private System.String _name;
		private CATColumn[] _columns;

		public CATTableDef(System.String iName, CATColumn[] iColumns)
		{
			_name = iName;
			_columns = iColumns;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public virtual CATColumn[] getColumns()
		{
			return _columns;
		}

		/// <summary>
		/// The column of that name; null when there is none.
		/// </summary>
		public virtual CATColumn getColumn(System.String iName)
		{
			for (int i = 0; i < _columns.Length; i++)
				if (_columns[i].getName().Equals(iName))
					return _columns[i];
			return null;
		}
	}
}
