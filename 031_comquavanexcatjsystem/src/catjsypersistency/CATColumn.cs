using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// A column of a table kept in a database: its name (the column's name in the database, and
	/// the field's name in queries), its SQL type, and its values' text forms: the SQL text of a
	/// value and the value of a column's text as a result set gives it.
	/// </summary>
	public abstract class CATColumn
	{
		private System.String _name;

		public CATColumn(System.String iName)
		{
			_name = iName;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public abstract System.String getSQLType();

		/// <summary>
		/// The value as the SQL text a statement's parameter takes.
		/// </summary>
		public virtual System.String toSQL(System.Object iValue)
		{
			return (iValue != null) ? iValue.ToString() : null;
		}

		/// <summary>
		/// The value of the column's text in a result set; null for null.
		/// </summary>
		public virtual System.Object fromSQL(System.String iText)
		{
			return iText;
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
