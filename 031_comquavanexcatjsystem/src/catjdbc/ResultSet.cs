using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjdbc
{
	/// <summary>
	/// The rows of a query, read forward with next(); columns by position from 1.
	/// </summary>
	public class ResultSet
	{
		private MySqlConnector.MySqlCommand _command;
		private MySqlConnector.MySqlDataReader _reader;

		internal ResultSet(MySqlConnector.MySqlCommand iCommand, MySqlConnector.MySqlDataReader iReader)
		{
			_command = iCommand;
			_reader = iReader;
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual bool next()
		{
			try
			{
				return _reader.Read();
			}
			catch (System.Exception e)
			{
				throw Connection.toSQLException(e);
			}
		}

		/// <summary>
		/// The column's value as text: null for SQL NULL, binary values read as UTF-8 text, a
		/// date as "yyyy-MM-dd" (with " HH:mm:ss" when it has a time of day).
		/// </summary>
		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual System.String getString(int iColumn)
		{
			object value = getValue(iColumn);
			if (value == null)
				return null;
			if (value is byte[])
				return System.Text.Encoding.UTF8.GetString((byte[]) value);
			if (value is System.DateTime)
			{
				System.DateTime date = (System.DateTime) value;
				return date.ToString((date.TimeOfDay == System.TimeSpan.Zero) ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			}
			return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The column's bytes as a Blob; null for SQL NULL.
		/// </summary>
		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual Blob getBlob(int iColumn)
		{
			object value = getValue(iColumn);
			if (value == null)
				return null;
			byte[] bytes = (value is byte[]) ? (byte[]) value : System.Text.Encoding.UTF8.GetBytes(getString(iColumn));
			return new Blob(bytes);
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual ResultSetMetaData getMetaData()
		{
			return new ResultSetMetaData(_reader);
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual void close()
		{
			_reader.Dispose();
			_command.Dispose();
		}

		private object getValue(int iColumn)
		{
			try
			{
				if (iColumn < 1 || iColumn > _reader.FieldCount)
					throw new java.sql.SQLException("Column index out of range: " + iColumn, "S1002");
				return _reader.IsDBNull(iColumn - 1) ? null : _reader.GetValue(iColumn - 1);
			}
			catch (System.Exception e) when (!(e is java.sql.SQLException))
			{
				throw Connection.toSQLException(e);
			}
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
