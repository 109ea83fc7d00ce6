using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjdbc
{
	/// <summary>
	/// A session on the database (a MySqlConnector connection), from DriverManager.getConnection.
	/// Its statements report the server's errors as java.sql.SQLException.
	/// </summary>
	public class Connection
	{
		private MySqlConnector.MySqlConnection _connection;

		internal Connection(MySqlConnector.MySqlConnection iConnection)
		{
			_connection = iConnection;
		}

		internal virtual MySqlConnector.MySqlConnection getMySqlConnection()
		{
			return _connection;
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual Statement createStatement()
		{
			checkOpen();
			return new Statement(this);
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual PreparedStatement prepareStatement(System.String iSQL)
		{
			checkOpen();
			return new PreparedStatement(this, iSQL);
		}

		public virtual void close()
		{
			_connection.Dispose();
		}

		private void checkOpen()
		{
			if (_connection.State != System.Data.ConnectionState.Open)
				throw new java.sql.SQLException("Connection is closed", "08003");
		}

		/// <summary>
		/// The server's error with its SQL state and error number; any other failure with its
		/// message only.
		/// </summary>
		internal static java.sql.SQLException toSQLException(System.Exception iException)
		{
			java.sql.SQLException result;
			MySqlConnector.MySqlException e = iException as MySqlConnector.MySqlException;
			if (e != null)
				result = new java.sql.SQLException(e.Message, e.SqlState, (int) e.ErrorCode);
			else
				result = new java.sql.SQLException(iException.Message);
			return result;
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
