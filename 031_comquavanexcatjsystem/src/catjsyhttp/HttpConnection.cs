using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyhttp
{
	/// <summary>
	/// A GET of a URL whose answer is read as a stream, with the answer's status, type and length.
	/// An answer with an error status is raised as a CATError that gives the status and the
	/// answer's text.
	/// </summary>
	public class HttpConnection
	{
		private java.net.HttpURLConnection _connection;

		public HttpConnection()
		{
		}

		public virtual java.io.InputStream getURLInputStream(System.String iURL)
		{
			try
			{
				_connection = (java.net.HttpURLConnection) new java.net.URL(iURL).openConnection();
				_connection.setRequestMethod("GET");
				if (_connection.getResponseCode() >= 400)
				{
					java.io.ByteArrayOutputStream text = new java.io.ByteArrayOutputStream();
					java.io.InputStream error = _connection.getErrorStream();
					sbyte[] buffer = new sbyte[0x1000];
					for (int n; (n = error.read(buffer)) > 0; )
						text.write(buffer, 0, n);
					throw new CATError(null, null, "HTTP " + _connection.getResponseCode() + " " + _connection.getResponseMessage() + ": " + text.toString("UTF-8"));
				}
				return _connection.getInputStream();
			}
			catch (java.io.IOException e)
			{
				throw new CATError(e, null, "HTTP " + iURL + ": " + e.getMessage());
			}
		}

		/// <summary>
		/// The status line of the answer; null before the request.
		/// </summary>
		public virtual System.String getResponseStatusText()
		{
			return (_connection != null) ? _connection.getResponseCode() + " " + _connection.getResponseMessage() : null;
		}

		public virtual long getResponseContentLength()
		{
			return (_connection != null) ? _connection.getContentLength() : -1;
		}

		public virtual System.String getResponseContentType()
		{
			return (_connection != null) ? _connection.getContentType() : null;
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
