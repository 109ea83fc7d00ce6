using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyhttprecord
{
	/// <summary>
	/// Records the servlet requests of a session, as they are served, for CATRequestsReplay to
	/// replay: the script (a .script file, run by CATScriptInterpretor) gets a line for each
	/// request, "Request $requests &lt;servlet&gt; &lt;path&gt; r&lt;n&gt;", and the requests file beside it
	/// (&lt;name&gt;.requests, in the message catalog form Key = "Text";) the request's headers
	/// (r&lt;n&gt;.h0, h1...: "User-Agent=...", "Host=...", and "Content-Type=..." for a posted form), its
	/// parameters (r&lt;n&gt;.p0, p1...: "name=value") and the answer it got (r&lt;n&gt;.status, r&lt;n&gt;.answer).
	/// A checker chooses the requests recorded.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/catjsystem/CATRequestListener;")]
	public class CATRequestsRecord : CATRequestListener
	{
		private CATSession _session;
		private java.io.File _script;
		private java.io.File _requests;
		private CATIRecordChecker _checker;
		private int _count;
		private System.String _userAgent;

		/// <summary>
		/// Writes the script's head and, iStart, records from now on.
		/// </summary>
		public CATRequestsRecord(CATSession iSession, java.io.File iScript, bool iStart, CATIRecordChecker iChecker)
		{
			_session = iSession;
			_script = iScript;
			_checker = iChecker;
			System.String name = iScript.getName();
			if (name.EndsWith(".script", StringComparison.Ordinal))
				name = name.Substring(0, name.Length - 7);
			_requests = new java.io.File(iScript.getParentFile(), name + ".requests");
			System.IO.File.WriteAllText(_script.getPath(), "# CATJDialog requests record\nrequests = LoadRequests \"" + _requests.getName() + "\"\n");
			System.IO.File.WriteAllText(_requests.getPath(), "// CATJDialog requests record: the requests of " + _script.getName() + "\n");
			if (iStart)
				start();
		}

		public virtual void start()
		{
			CATServletManager.addRequestListener(this);
		}

		public virtual void stop()
		{
			CATServletManager.removeRequestListener(this);
		}

		public virtual void requestServed(System.String iServlet, System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			if (iSession != _session || (_checker != null && !_checker.record(iServlet, iPathInfo, iRequest)))
				return;
			lock (this)
			{
				System.String request = "r" + (++_count);
				System.Text.StringBuilder script = new System.Text.StringBuilder();
				System.String userAgent = iRequest.getHeader("User-Agent");
				if (userAgent != null && !userAgent.Equals(_userAgent))
				{
					script.Append("SetUserAgent ").Append(quote(userAgent)).Append('\n');
					_userAgent = userAgent;
				}
				script.Append("Request $requests ").Append(quote(iServlet)).Append(' ').Append(quote(iPathInfo != null ? iPathInfo : "")).Append(' ').Append(request).Append('\n');
				System.Text.StringBuilder entries = new System.Text.StringBuilder();
				int h = 0;
				System.String[] headers = new System.String[] { "User-Agent", "Host", "Content-Type" };
				for (int i = 0; i < headers.Length; i++)
				{
					System.String value = iRequest.getHeader(headers[i]);
					if (value != null && (i < 2 || "POST".Equals(iRequest.getMethod())))
						entries.Append(entry(request + ".h" + (h++), headers[i] + "=" + value));
				}
				int p = 0;
				for (java.util.Enumeration e = iRequest.getParameterNames(); e.hasMoreElements(); )
				{
					System.String name = (System.String) e.nextElement();
					entries.Append(entry(request + ".p" + (p++), name + "=" + iRequest.getParameter(name)));
				}
				CATHttpServletRequest http = iRequest as CATHttpServletRequest;
				if (http != null)
				{
					entries.Append(entry(request + ".status", "" + http.getStatus()));
					entries.Append(entry(request + ".answer", System.Text.Encoding.UTF8.GetString((byte[]) (System.Array) http.getBytes())));
				}
				System.IO.File.AppendAllText(_script.getPath(), script.ToString());
				System.IO.File.AppendAllText(_requests.getPath(), entries.ToString());
			}
		}

		private static System.String quote(System.String iText)
		{
			return "\"" + iText.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		/// <summary>
		/// Key = "Text"; with the text escaped for the catalog form (a "/*" kept from reading as a
		/// comment).
		/// </summary>
		private static System.String entry(System.String iKey, System.String iText)
		{
			System.String text = iText.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n").Replace("\t", "\\t").Replace("/*", "/\\*");
			return iKey + " = \"" + text + "\";\n";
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

		/// <summary>
		/// Tells whether a request of the session is recorded.
		/// </summary>
		[JavaInterface]
		public interface CATIRecordChecker
		{
			bool record(System.String iServlet, System.String iPathInfo, CATServletRequest iRequest);
		}
	}
}
