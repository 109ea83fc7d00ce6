/*
 * Appends SSO log entries to a file as UTF-8 and reads the whole file back. Both run under a lock
 * on the class type, so writes and reads in this process don't interleave.
 */
using System;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	/// <summary>The SSO log file (SSOLog.trace in java.io.tmpdir): entries appended as UTF-8 text.</summary>
	public partial class SSOLogWriterImpl
	{
		static SSOLogWriterImpl()
		{
			mon = CATMonitorManager.getMonitor("SSOLog");
		}

		public virtual void writeLogContent(string iLogContent)
		{
			lock (typeof(SSOLogWriterImpl))
			{
				// The true argument opens the file for appending, so each entry is added after
				// earlier ones.
				java.io.Writer writer = new java.io.OutputStreamWriter(new java.io.FileOutputStream(getFilename(), true), "UTF-8");
				try
				{
					writer.write(iLogContent);
				}
				finally
				{
					writer.close();
				}
			}
			if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
				mon.traceText("SSO log written to " + getFilename());
		}

		/// <summary>The whole log; "" when nothing was logged yet.</summary>
		public virtual string readLogContent()
		{
			lock (typeof(SSOLogWriterImpl))
			{
				java.io.File file = getFile();
				// A log not yet written has no file; "" is returned instead of failing.
				if (!file.exists())
					return "";
				return System.IO.File.ReadAllText(file.getPath(), System.Text.Encoding.UTF8);
			}
		}
	}
}
