using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// The group view of a read-only record list: only the columns whose names start with the
	/// group prefix are seen, under their names without it.
	/// </summary>
	public partial class GroupRecordList
	{
		private IMutableColumns columns;
		private java.util.Hashtable wrs;
		private string group;
		private IRecordList source;

		public GroupRecordList(IRecordList recordList, string group)
			: this(recordList, new GroupMutableColumns(recordList.getColumns(), group))
		{
			this.group = group;
			this.source.addRecordListChangeListener(this);
			this.source.addRecordListValueChangeListener(this);
			this.source.getColumns().addColumnsChangeListener(this);
		}

		/// <summary>
		/// A column added to the source with the group prefix joins the group.
		/// </summary>
		public virtual void afterAdd(ColumnsChangeEvent e)
		{
			if (this.columns is ColumnsChangeListener)
			{
				((ColumnsChangeListener) this.columns).afterAdd(e);
			}
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
