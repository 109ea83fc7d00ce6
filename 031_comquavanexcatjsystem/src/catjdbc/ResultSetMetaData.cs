/*
 * Reads the column count and names of a result set from the data reader it is given. It takes
 * column positions from 1, checks them against the reader's field count, and converts them to the
 * reader's indexes from 0.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjdbc
{
	/// <summary>
	/// The columns of a result set: their count and names (as the query names them), by position
	/// from 1.
	/// </summary>
	public class ResultSetMetaData
	{
		private MySqlConnector.MySqlDataReader _reader;

		internal ResultSetMetaData(MySqlConnector.MySqlDataReader iReader)
		{
			_reader = iReader;
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual int getColumnCount()
		{
			return _reader.FieldCount;
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual System.String getColumnName(int iColumn)
		{
			// With 3 fields, positions 0 and 4 both raise SQLException with state S1002 and never
			// reach the reader.
			if (iColumn < 1 || iColumn > _reader.FieldCount)
				throw new java.sql.SQLException("Column index out of range: " + iColumn, "S1002");
			// Position 1 maps to reader index 0.
			return _reader.GetName(iColumn - 1);
		}

		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
