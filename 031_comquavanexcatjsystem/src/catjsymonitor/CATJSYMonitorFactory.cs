using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsymonitor
{
	/// <summary>
	/// The factory's name for CATMonitorManager.getMonitor: both give the same monitor for a name.
	/// </summary>
	public class CATJSYMonitorFactory
	{
		public static CATIMonitor getMonitor(System.String iName)
		{
			return CATMonitorManager.getMonitor(iName);
		}
	}
}
