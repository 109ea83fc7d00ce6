/*
 * Derives the trace file location from the java.io.tmpdir system property; getFile only wraps that
 * path in a java.io.File.
 */
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;
using com.ms.vjsharp;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	public partial class SSOLogWriterImpl:ISSOLogContentWriter
	{
		private static CATIMonitor mon;

		private java.io.File getFile()
		{

			string fname = getFilename();
			return new java.io.File(fname);
		}

		private string getFilename()
		{

			string aTmpDir = java.lang.System.getProperty("java.io.tmpdir");
			// No separator is inserted, e.g. "/tmp/" gives "/tmp/SSOLog.trace".
			return aTmpDir + "SSOLog.trace";
		}
	}
}
