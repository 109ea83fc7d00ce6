using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyreporting
{
	/// <summary>
	/// Makes a report for the "reporting" servlet, from the parameters of its request: the
	/// servlet creates the processor its "processor" parameter names, with the session and the
	/// parameters, and answers what report writes, of the report's MIME type.
	/// </summary>
	public abstract class CATIReportingProcessor
	{
		private CATSession _session;
		private java.util.Hashtable _parameters;

		public CATIReportingProcessor(CATSession iSession, java.util.Hashtable iParameters)
		{
			_session = iSession;
			_parameters = iParameters;
		}

		public virtual CATSession getSession()
		{
			return _session;
		}

		public virtual java.util.Hashtable getParameters()
		{
			return _parameters;
		}

		public virtual System.String getReportMIMEType()
		{
			return "text/plain";
		}

		public abstract void report(java.io.PrintWriter iWriter);
	}
}
