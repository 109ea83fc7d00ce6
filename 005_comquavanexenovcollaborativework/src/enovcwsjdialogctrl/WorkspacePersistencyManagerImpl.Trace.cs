/*
 * Gives WorkspacePersistencyManagerImpl a static monitor, looked up by its class name, for
 * tracing.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	public partial class WorkspacePersistencyManagerImpl
	{
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorManager.getMonitor("WorkspacePersistencyManagerImpl");
	}
}
