using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsymonitor
{
	/// <summary>
	/// Hands out one monitor per name. A monitor writes through the CATTrace of the same name, so
	/// it is switched on and off like that trace (the CATTrace environment value, or
	/// CATTrace.getTrace(name).activate).
	/// </summary>
	public class CATMonitorManager
	{
		private static java.util.Hashtable _monitors = new java.util.Hashtable();

		public static CATIMonitor getMonitor(System.String iName)
		{
			lock (_monitors)
			{
				CATIMonitor monitor = (CATIMonitor) _monitors.get(iName);
				if (monitor == null)
				{
					monitor = new CATTraceMonitor(CATTrace.getTrace(iName));
					_monitors.put(iName, monitor);
				}
				return monitor;
			}
		}

		public static CATIMonitor get(System.String iName)
		{
			return getMonitor(iName);
		}

		[JavaInterfaces("1;com/quavanex/catjsystem/catjsymonitor/CATIMonitor;")]
		private class CATTraceMonitor : CATIMonitor
		{
			private CATTrace _trace;

			public CATTraceMonitor(CATTrace iTrace)
			{
				_trace = iTrace;
			}

			/// <summary>
			/// Once the monitor is on, every level is traced.
			/// </summary>
			public virtual bool isTracing(int iLevel)
			{
				return _trace.isActivated();
			}

			public virtual void traceText(System.String iText)
			{
				_trace.println(iText);
			}

			public virtual void traceException(System.String iText, System.Exception iException)
			{
				_trace.println(iText);
				_trace.printStackTrace(iException);
			}

			public virtual void traceEntry(System.String iText, System.Object[] iArgs)
			{
				java.lang.StringBuffer text = new java.lang.StringBuffer("> ").append(iText);
				for (int i = 0; iArgs != null && i < iArgs.Length; i++)
					text.append(i == 0 ? " (" : ", ").append(iArgs[i]).append(i == iArgs.Length - 1 ? ")" : "");
				_trace.println(text.ToString());
			}

			public virtual void traceExit(System.String iText, System.Object iResult)
			{
				_trace.println("< " + iText + (iResult != null ? " = " + iResult : ""));
			}
		}
	}
}
