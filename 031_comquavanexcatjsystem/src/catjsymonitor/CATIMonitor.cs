using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsymonitor
{
	/// <summary>
	/// A monitor of a component: text and exceptions are traced only while it is tracing.
	/// Monitors are had by name from CATMonitorManager or CATJSYMonitorFactory.
	/// </summary>
	[JavaInterface]
	public interface CATIMonitor
	{
		const int TRACE_LEVEL1 = 1;

		bool isTracing(int iLevel);

		void traceText(System.String iText);

		void traceException(System.String iText, System.Exception iException);

		void traceEntry(System.String iText, System.Object[] iArgs);

		void traceExit(System.String iText, System.Object iResult);
	}
}
