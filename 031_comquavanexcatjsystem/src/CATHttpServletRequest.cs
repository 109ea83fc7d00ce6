/*
 * Wraps one HttpListener exchange. The constructor reads the whole body at once, then fills the
 * parameters from the query string and after that from a url-encoded or multipart form, so a form
 * value replaces a query value of the same name. Servlet calls mostly just record the answer
 * (status, type, redirect, and body bytes in a memory buffer), but headers go straight to the
 * listener response. send writes the recorded answer once and closes the exchange, so it must come
 * after the servlet has finished writing.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A request of the servlet server: its parameters (query string, and the form of a POST,
	/// url-encoded or multipart, whose files are kept apart), headers and body; the answer is
	/// kept until the servlet returns, then sent with its type, length and status.
	/// </summary>
	public class CATHttpServletRequest : CATServletRequest
	{
		private System.Net.HttpListenerContext _context;
		/// <summary>
		/// Maps a name to one string; a later put for the same name replaces the earlier value.
		/// </summary>
		private java.util.Hashtable _parameters = new java.util.Hashtable();
		private java.util.Hashtable _files = new java.util.Hashtable();
		/// <summary>
		/// The whole body is read once in the constructor; getInput and getContentLength work from
		/// this copy.
		/// </summary>
		private sbyte[] _body;
		/// <summary>
		/// getOutput writes here directly and getWriter wraps the same buffer; text from the writer
		/// reaches it only when flushed.
		/// </summary>
		private java.io.ByteArrayOutputStream _output = new java.io.ByteArrayOutputStream();
		private java.io.PrintWriter _writer;
		private System.String _contentType = "text/html";
		/// <summary>
		/// sendError and sendRedirect overwrite this, so the last call wins.
		/// </summary>
		private int _status = 200;
		private System.String _redirect;
		/// <summary>
		/// Makes a second send do nothing once the response is closed.
		/// </summary>
		private bool _sent;

		public CATHttpServletRequest(System.Net.HttpListenerContext iContext)
		{
			_context = iContext;
			System.Collections.Specialized.NameValueCollection query = iContext.Request.QueryString;
			// Entries with a null key are skipped, since java.util.Hashtable cannot hold a null
			// key.
			for (int i = 0; i < query.Count; i++)
				if (query.GetKey(i) != null)
					_parameters.put(query.GetKey(i), last(query.GetValues(i)));
			System.IO.MemoryStream body = new System.IO.MemoryStream();
			// The body is kept for every content type, including those not parsed below.
			if (iContext.Request.HasEntityBody)
				iContext.Request.InputStream.CopyTo(body);
			_body = (sbyte[]) (System.Array) body.ToArray();
			System.String type = iContext.Request.ContentType;
			if (type == null)
				return;
			// StartsWith lets a trailing "; charset=..." through; the form is decoded as UTF-8
			// whatever charset is named.
			if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
			{
				System.Collections.Specialized.NameValueCollection form = System.Web.HttpUtility.ParseQueryString(System.Text.Encoding.UTF8.GetString(body.ToArray()));
				for (int i = 0; i < form.Count; i++)
					if (form.GetKey(i) != null)
						_parameters.put(form.GetKey(i), last(form.GetValues(i)));
			}
			else if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
				readMultipart(body.ToArray(), type);
		}

		/// <summary>
		/// A name given several times (a check box and its hidden field) keeps its last value.
		/// </summary>
		private static System.String last(System.String[] iValues)
		{
			// For example, {"on","off"} gives "off"; a null or empty array gives "" rather than
			// null.
			return (iValues != null && iValues.Length > 0) ? iValues[iValues.Length - 1] : "";
		}

		private void readMultipart(byte[] iBody, System.String iType)
		{
			int at = iType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (at < 0)
				return;
			// The offset 9 skips "boundary=", and the boundary runs to the end of the type with
			// its quotes removed; boundary=abc gives the delimiter bytes "--abc".
			byte[] boundary = System.Text.Encoding.ASCII.GetBytes("--" + iType.Substring(at + 9).Trim('"'));
			System.Collections.Generic.List<int> starts = new System.Collections.Generic.List<int>();
			// Every offset where the delimiter occurs; the closing "--abc--" matches too and only
			// marks where the last part ends.
			for (int i = 0; i <= iBody.Length - boundary.Length; i++)
				if (iBody.AsSpan(i, boundary.Length).SequenceEqual(boundary))
					starts.Add(i);
			for (int k = 0; k + 1 < starts.Count; k++)
			{
				// A part begins after its delimiter and CRLF and ends before the CRLF ahead of the
				// next delimiter; with delimiters at 0 and 50 and a 5-byte delimiter, begin is 7
				// and end is 48.
				int begin = starts[k] + boundary.Length + 2;
				int end = starts[k + 1] - 2;
				// A blank line (CRLF CRLF) ends the part headers; Math.Max keeps the span length
				// non-negative for a part too short to hold anything.
				int headerEnd = iBody.AsSpan(begin, System.Math.Max(0, end - begin)).IndexOf(new byte[] { 13, 10, 13, 10 });
				if (headerEnd < 0)
					continue;
				System.String headers = System.Text.Encoding.UTF8.GetString(iBody, begin, headerEnd);
				// Continuing the example with headerEnd 30: the content starts at 7+30+4 = 41 and
				// is 48-7-30-4 = 7 bytes long.
				byte[] content = iBody.AsSpan(begin + headerEnd + 4, end - begin - headerEnd - 4).ToArray();
				System.String name = headerValue(headers, "name");
				System.String fileName = headerValue(headers, "filename");
				if (name == null)
					continue;
				// A file field sent empty carries filename="" and is dropped; a file never goes
				// into the parameters.
				if (fileName != null)
				{
					if (fileName.Length > 0)
						_files.put(name, new System.Object[] { fileName, (sbyte[]) (System.Array) content });
				}
				else
					_parameters.put(name, System.Text.Encoding.UTF8.GetString(content));
			}
		}

		private static System.String headerValue(System.String iHeaders, System.String iName)
		{
			// The leading [; ] keeps "name" from matching inside "filename", where it follows the
			// letter e.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(iHeaders, "[; ]" + iName + "=\"([^\"]*)\"");
			return m.Success ? m.Groups[1].Value : null;
		}

		/// <summary>
		/// The files of a multipart form: field name to {file name, bytes}.
		/// </summary>
		public virtual java.util.Hashtable getFiles()
		{
			return _files;
		}

		public virtual System.String getParameter(System.String iName)
		{
			// Null when the name was never given.
			return (System.String) _parameters.get(iName);
		}

		public virtual java.util.Hashtable getParameters()
		{
			return _parameters;
		}

		public virtual java.util.Enumeration getParameterNames()
		{
			return _parameters.keys();
		}

		public virtual System.String getRequestURI()
		{
			return _context.Request.Url.AbsolutePath;
		}

		public virtual java.io.OutputStream getOutput()
		{
			return _output;
		}

		public virtual java.io.PrintWriter getWriter()
		{
			// Created on first use, with UTF-8; getBytes and send flush it before reading the
			// buffer.
			if (_writer == null)
				_writer = new java.io.PrintWriter(new java.io.OutputStreamWriter(_output, "UTF-8"));
			return _writer;
		}

		public virtual java.io.InputStream getInput()
		{
			// Each call gives a new stream over the same bytes, so the body can be read again from
			// the start.
			return new java.io.ByteArrayInputStream(_body);
		}

		public virtual System.String getContentType()
		{
			return _context.Request.ContentType;
		}

		public virtual int getContentLength()
		{
			return _body.Length;
		}

		public virtual void setCache(bool iCache)
		{
			// Only turning caching off changes anything; true leaves the headers as they are.
			if (!iCache)
				_context.Response.Headers["Cache-Control"] = "no-cache";
		}

		public virtual void sendRedirect(System.String iURL)
		{
			// The location reaches the response only in send.
			_redirect = iURL;
			_status = 302;
		}

		public virtual void sendFullRedirect(System.String iFullURL)
		{
			sendRedirect(iFullURL);
		}

		public virtual System.String getHeader(System.String iName)
		{
			return _context.Request.Headers[iName];
		}

		/// <summary>
		/// A Set-Cookie is added to those of the answer (the session's among them), each sent on its own.
		/// </summary>
		public virtual void setHeader(System.String iName, System.String iValue)
		{
			if (iName.Equals("Set-Cookie", StringComparison.OrdinalIgnoreCase))
			{
				// Add keeps earlier Set-Cookie values, whereas the indexer below replaces any
				// value the header already had.
				_context.Response.Headers.Add(iName, iValue);
				return;
			}
			_context.Response.Headers[iName] = iValue;
		}

		public virtual CATBrowserProperties getBrowserProperties()
		{
			return CATBrowserProperties.get(_context.Request.UserAgent);
		}

		public virtual System.String getRemoteHost()
		{
			return _context.Request.RemoteEndPoint.Address.ToString();
		}

		public virtual void sendError(int iCode)
		{
			_status = iCode;
		}

		public virtual void setContentType(System.String iMimeType)
		{
			_contentType = iMimeType;
		}

		/// <summary>
		/// The length sent is that of what was written; a servlet's own figure is not needed.
		/// </summary>
		public virtual void setContentLength(int iLength)
		{
		}

		public virtual void setDateHeader(System.String iHeader, long iTime)
		{
			// The time is in milliseconds since the Unix epoch, written in the RFC 1123 form; 0
			// gives "Thu, 01 Jan 1970 00:00:00 GMT".
			_context.Response.Headers[iHeader] = System.DateTimeOffset.FromUnixTimeMilliseconds(iTime).ToString("R");
		}

		public virtual System.String getMethod()
		{
			return _context.Request.HttpMethod;
		}

		public virtual void resetResponse()
		{
			// Only the body buffer is cleared; the status, type, redirect and headers already set
			// are kept.
			_output.reset();
		}

		/// <summary>
		/// The answer written so far.
		/// </summary>
		public virtual sbyte[] getBytes()
		{
			// Flushing first brings in text written through getWriter.
			if (_writer != null)
				_writer.flush();
			return _output.toByteArray();
		}

		public virtual int getStatus()
		{
			return _status;
		}

		/// <summary>
		/// Sends the answer; an error without a body gets its status line as text.
		/// </summary>
		public virtual void send()
		{
			if (_sent)
				return;
			// Set before writing, so a send that fails part-way is not attempted again.
			_sent = true;
			if (_writer != null)
				_writer.flush();
			System.Net.HttpListenerResponse response = _context.Response;
			try
			{
				response.StatusCode = _status;
				if (_redirect != null)
					response.RedirectLocation = _redirect;
				byte[] data = (byte[]) (System.Array) _output.toByteArray();
				// For example, sendError(404) with nothing written sends text/plain "404
				// NotFound", using the enum name of the code.
				if (_status >= 400 && data.Length == 0)
				{
					_contentType = "text/plain";
					data = System.Text.Encoding.UTF8.GetBytes(_status + " " + (System.Net.HttpStatusCode) _status);
				}
				response.ContentType = _contentType;
				// Uses the length of the bytes actually written, which is why setContentLength can
				// ignore its argument.
				response.ContentLength64 = data.Length;
				response.OutputStream.Write(data, 0, data.Length);
			}
			finally
			{
				// Closing in finally ends the exchange even when writing throws.
				response.Close();
			}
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
