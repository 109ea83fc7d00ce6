using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjdbc
{
	/// <summary>
	/// Opens connections by JDBC-style URL: "jdbc:mariadb://host:port/database" (or
	/// "jdbc:mysql://..."), on MySqlConnector (ADO.NET) against MariaDB. A failure to connect is a
	/// java.sql.SQLException with the server's SQL state and error number.
	/// </summary>
	public class DriverManager
	{
		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public static Connection getConnection(System.String iURL, System.String iUser, System.String iPassword)
		{
			MySqlConnector.MySqlConnectionStringBuilder builder = new MySqlConnector.MySqlConnectionStringBuilder();
			try
			{
				if (iURL == null || !iURL.StartsWith("jdbc:"))
					throw new java.sql.SQLException("No suitable driver found for " + iURL, "08001");
				System.Uri uri = new System.Uri(iURL.Substring(5));
				builder.Server = uri.Host;
				if (uri.Port > 0)
					builder.Port = (uint) uri.Port;
				builder.Database = uri.AbsolutePath.Trim('/');
			}
			catch (System.UriFormatException e)
			{
				throw new java.sql.SQLException("Bad database URL " + iURL + ": " + e.Message, "08001");
			}
			builder.UserID = iUser;
			builder.Password = iPassword;
			// Connections are often left open by their callers: each one is its own session.
			builder.Pooling = false;
			MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(builder.ConnectionString);
			try
			{
				connection.Open();
			}
			catch (System.Exception e)
			{
				connection.Dispose();
				throw Connection.toSQLException(e);
			}
			return new Connection(connection);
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
