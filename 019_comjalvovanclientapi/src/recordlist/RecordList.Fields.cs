namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// The mutable record list this read-only view shows.
	/// </summary>
	public partial class RecordList
	{
		private partial class RecordListIterator
		{
			private RecordList i;
			private IRecordListIterator iterator;
		}

		private IMutableRecordList parent;

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
