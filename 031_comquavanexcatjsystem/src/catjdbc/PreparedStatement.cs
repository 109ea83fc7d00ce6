using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjdbc
{
	/// <summary>
	/// SQL text with one "?" a value, the values set by their position (from 1) and sent as
	/// parameters apart from the text.
	/// </summary>
	public class PreparedStatement : Statement
	{
		private System.String _sql;
		private java.util.Vector _values = new java.util.Vector();

		internal PreparedStatement(Connection iConnection, System.String iSQL) : base(iConnection)
		{
			_sql = iSQL;
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual void setString(int iIndex, System.String iValue)
		{
			setValue(iIndex, iValue);
		}

		/// <summary>
		/// The day of the date, without its time of day.
		/// </summary>
		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual void setDate(int iIndex, java.sql.Date iValue)
		{
			setValue(iIndex, (iValue == null) ? null : System.DateTimeOffset.FromUnixTimeMilliseconds(iValue.getTime()).LocalDateTime.Date);
		}

		/// <summary>
		/// The first iLength bytes of the stream; fewer when the stream ends before.
		/// </summary>
		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual void setBinaryStream(int iIndex, java.io.InputStream iInput, int iLength)
		{
			sbyte[] buffer = new sbyte[iLength];
			int count = 0;
			try
			{
				while (count < iLength)
				{
					int n = iInput.read(buffer, count, iLength - count);
					if (n < 0)
						break;
					count += n;
				}
			}
			catch (java.io.IOException e)
			{
				throw new java.sql.SQLException("Error reading the stream of parameter " + iIndex + ": " + e.getMessage());
			}
			byte[] bytes = new byte[count];
			System.Buffer.BlockCopy(buffer, 0, bytes, 0, count);
			setValue(iIndex, bytes);
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual int executeUpdate()
		{
			return executeUpdate(_sql);
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual ResultSet executeQuery()
		{
			return executeQuery(_sql);
		}

		private void setValue(int iIndex, object iValue)
		{
			if (iIndex < 1)
				throw new java.sql.SQLException("Parameter index out of range: " + iIndex, "07009");
			if (_values.size() < iIndex)
				_values.setSize(iIndex);
			_values.setElementAt((iValue == null) ? System.DBNull.Value : iValue, iIndex - 1);
		}

		internal override void bindParameters(MySqlConnector.MySqlCommand iCommand)
		{
			for (int i = 0; i < _values.size(); i++)
			{
				object value = _values.elementAt(i);
				if (value == null)
					throw new java.sql.SQLException("No value specified for parameter " + (i + 1), "07001");
				MySqlConnector.MySqlParameter parameter = new MySqlConnector.MySqlParameter();
				parameter.Value = value;
				iCommand.Parameters.Add(parameter);
			}
			// Prepared on the server: the values never pass through the SQL text, whatever its sql_mode.
			try
			{
				iCommand.Prepare();
			}
			catch (System.Exception e)
			{
				iCommand.Dispose();
				throw Connection.toSQLException(e);
			}
		}
	}
}
