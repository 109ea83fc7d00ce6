namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// The state of the group view of a mutable record.
	/// </summary>
	public partial class GroupMutableRecord
	{
		private string group;
		private IMutableRecord source;
		private IMutableColumns columns;
	}
}
