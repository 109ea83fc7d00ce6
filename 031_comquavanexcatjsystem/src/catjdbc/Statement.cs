using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjdbc
{
	/// <summary>
	/// Runs SQL text on its connection: executeUpdate answers the count of rows changed,
	/// executeQuery the rows read.
	/// </summary>
	public class Statement
	{
		protected Connection _connection;
		private ResultSet _resultSet;

		internal Statement(Connection iConnection)
		{
			_connection = iConnection;
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual int executeUpdate(System.String iSQL)
		{
			MySqlConnector.MySqlCommand command = createCommand(iSQL);
			try
			{
				return command.ExecuteNonQuery();
			}
			catch (System.Exception e) when (!(e is java.sql.SQLException))
			{
				throw Connection.toSQLException(e);
			}
			finally
			{
				command.Dispose();
			}
		}

		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual ResultSet executeQuery(System.String iSQL)
		{
			MySqlConnector.MySqlCommand command = createCommand(iSQL);
			try
			{
				closeResultSet();
				_resultSet = new ResultSet(command, command.ExecuteReader());
				return _resultSet;
			}
			catch (System.Exception e) when (!(e is java.sql.SQLException))
			{
				command.Dispose();
				throw Connection.toSQLException(e);
			}
		}

		/// <summary>
		/// Closes the statement and the rows it read last.
		/// </summary>
		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual void close()
		{
			closeResultSet();
		}

		private void closeResultSet()
		{
			if (_resultSet != null)
			{
				_resultSet.close();
				_resultSet = null;
			}
		}

		/// <summary>
		/// A command of the SQL text on the connection, with the parameters bound by the caller.
		/// </summary>
		internal virtual MySqlConnector.MySqlCommand createCommand(System.String iSQL)
		{
			MySqlConnector.MySqlCommand command = _connection.getMySqlConnection().CreateCommand();
			command.CommandText = iSQL;
			bindParameters(command);
			return command;
		}

		internal virtual void bindParameters(MySqlConnector.MySqlCommand iCommand)
		{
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
