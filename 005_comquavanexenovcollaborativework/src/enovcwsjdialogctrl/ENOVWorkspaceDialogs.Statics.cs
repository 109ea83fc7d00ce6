/*
 * Each static constructor runs once, before its class is first used, and sets that class's static
 * fields: a trace named after the class (all but WorkspaceTree) and, for three classes, a
 * workspace notification built with no workspace.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using com.quavanex.catjsystem;

	// The traces and the workspace notifications (every workspace notification equals the one
	// listened with) of the workspace's dialogs.

	public partial class ENOVWorkspaceCreate
	{
		static ENOVWorkspaceCreate()
		{
			_trace = CATTrace.getTrace("ENOVWorkspaceCreate");
			_updateWsNotification = new ENOVWorkspaceNotification();
		}
	}

	public partial class ENOVWorkspaceHome
	{
		/// <summary>
		/// Only the trace is set for this class here, as for ENOVWorkspaceSimpleIntegration and
		/// WorkspaceMenuModel.
		/// </summary>
		static ENOVWorkspaceHome()
		{
			_trace = CATTrace.getTrace("ENOVWorkspaceHome");
		}
	}

	public partial class ENOVWorkspaceSimpleIntegration
	{
		static ENOVWorkspaceSimpleIntegration()
		{
			_trace = CATTrace.getTrace("ENOVWorkspaceSimpleIntegration");
		}
	}

	public partial class ENOVWorkspacePropView
	{
		static ENOVWorkspacePropView()
		{
			_trace = CATTrace.getTrace("ENOVWorkspacePropView");
			_updateWsNotification = new ENOVWorkspaceNotification();
		}
	}

	public partial class WorkspaceMenuModel
	{
		static WorkspaceMenuModel()
		{
			_trace = CATTrace.getTrace("WorkspaceMenuModel");
		}
	}

	public partial class WorkspaceTree
	{
		static WorkspaceTree()
		{
			_updateWsNotification = new ENOVWorkspaceNotification();
		}
	}
}
