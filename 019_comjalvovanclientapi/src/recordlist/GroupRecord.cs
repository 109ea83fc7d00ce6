/*
 * Read-only counterpart of the group record: shows one source record through a group's columns and
 * maps each column position to the source's position before reading. The constructor subscribes
 * the wrapper to the source record. Cloning and comparing act on the source record, so a clone is
 * a copy of the underlying record, not of this wrapper.
 */
using System;
using com.jalvovan.client.api.recordlist;


namespace com.jalvovan.client.api.recordlist

{
	[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecord;")]
	/// <summary>
	/// GroupRecord.
	///@see com.jalvovan.client.api.recordlist.IRecord
	/// </summary>
	public partial class GroupRecord : AbstractRecord, IRecord
	{

		public GroupRecord(IRecord source, IColumns columns, String group)
		{
			this.readOnly = null;
			this.group = "";
			this.source = source;
			this.columns = columns;
			this.group = group;
			this.source.addRecordChangeListener(this);
		}


		public override Object MemberwiseClone()
		{
			return (this.source.MemberwiseClone());
		}


		public virtual Object clone(IColumns columns)
		{
			return this.source.MemberwiseClone();
		}


		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IRecord getSource()
		{
			return this.source;
		}


		public virtual int compareTo(Object o)
		{
			if ((java.lang.Class.FromType(typeof(GroupRecord))).isInstance(o))
			{
				return this.source.compareTo(((GroupRecord)o).getSource());
			}
			else
			{
				return this.source.compareTo(o);
			}
		}


		public virtual IColumns getColumns()
		{
			return this.columns;
		}


		public override Object getValue(int index)
		{
			return this.source.getValue(((IMutableColumnsManager)this.columns).getIndexOfColumn(index));
		}


		public virtual Object getValueByName(System.String columnName)
		{
			int index = this.columns.indexOf(columnName);
			// An unknown name gives null instead of reaching getValue with a negative position.
			if (index < 0)
				return null;
			return this.getValue(index);
		}
	}
}
