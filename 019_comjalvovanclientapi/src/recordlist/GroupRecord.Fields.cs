namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// The state of the read-only group view of a record.
	/// </summary>
	public partial class GroupRecord
	{
		private IRecord readOnly;
		private string group;
		private IRecord source;
		private IColumns columns;
	}
}
