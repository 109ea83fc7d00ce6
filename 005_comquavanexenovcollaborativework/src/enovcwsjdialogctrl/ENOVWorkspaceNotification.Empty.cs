namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	public partial class ENOVWorkspaceNotification
	{
		/// <summary>
		/// A notification with no workspace, to listen with: every workspace notification equals it.
		/// </summary>
		public ENOVWorkspaceNotification() : base((System.Object) null)
		{
		}
	}
}
