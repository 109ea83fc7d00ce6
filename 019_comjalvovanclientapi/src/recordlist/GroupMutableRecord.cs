/*
 * Shows one source record through a subset of its columns. Reads and writes by the group's column
 * position are mapped to the source's position through the column manager, then passed to the
 * source record. The constructor subscribes the wrapper to the source record, so change events
 * come back here. There they are mapped to the group's own position and fired again from this
 * wrapper, and changes to columns outside the group are dropped. While events are switched off,
 * incoming changes only set wasValueChanged. Ordering and clearing are passed straight to the
 * source.
 */
using System;

using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.api.util;


namespace com.jalvovan.client.api.recordlist

{
	[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.JavaInterfaces("2;com/jalvovan/client/api/recordlist/IMutableRecord;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	/// <summary>
	/// GroupMutableRecord. This class is tha same as GroupRecord, but implements IMutableRecord.
	///@see com.jalvovan.client.api.recordlist.IMutableRecord
	/// </summary>
	public partial class GroupMutableRecord : AbstractMutableRecord, IMutableRecord, RecordChangeListener
	{
		public GroupMutableRecord(IMutableRecord source, IMutableColumns columns, String group)
		{
			this.readOnly = null;
			this.group = "";
			this.source = source;
			this.columns = columns;
			this.group = group;
			// The source record now holds this wrapper in its listener list until
			// removeRecordChangeListener is called with it, as the group record list does when the
			// record is removed.
			source.addRecordChangeListener(this);
		}


		/// <summary>
		/// Clear method realization. DO NOT USE THIS METHOD FOR GroupMutableRecord!!!
		/// @see com.jalvovan.client.api.recordlist.IMutableRecord#clear()
		/// </summary>
		public virtual void clear()
		{
			this.source.clear();
		}


		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IMutableRecord getSource()
		{
			return this.source;
		}


		public virtual int compareTo(Object o)
		{
			if ((java.lang.Class.FromType(typeof(GroupMutableRecord))).isInstance(o))
			{
				// A wrapper is unwrapped before comparing, so wrappers order the same way as their
				// source records.
				return this.source.compareTo(((GroupMutableRecord)o).getSource());
			}
			else
			{
				return this.source.compareTo(o);
			}
		}


		public virtual IMutableColumns getColumns()
		{
			return this.columns;
		}





		public override IRecord getRecord()
		{
			return base.getRecord(this);
		}


		

		public override Object getValue(int index)
		{
			// Example: if the group's position 0 maps to source position 3, getValue(0) returns
			// the source's value at 3.
			return this.source.getValue(((IMutableColumnsManager)this.columns).getIndexOfColumn(index));
		}


		public virtual Object getValueByName(System.String columnName)
		{
			// The name is looked up among the group's own columns, and that position goes through
			// getValue, so it is mapped to the source like any indexed read.
			return this.getValue(this.columns.indexOf(columnName));
		}


		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public override void setValue(int index, Object newValue)
		{
			this.source.setValue(((IMutableColumnsManager)this.columns).getIndexOfColumn(index), newValue);
		}


	

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public virtual void setValueByName(System.String columnName, Object newValue)
		{
			this.setValue(this.columns.indexOf(columnName), newValue);
		}


		public virtual void afterChange(RecordChangeEvent e)
		{
			if (this.enableEventsMode)
			{
				if (e.getIndex() == -1)
				{
					this.fireAfterChange(new RecordChangeEvent(this, - 1));
				}
				else
				{
					// The source record's own column manager maps the event index first, and this
					// group then maps that result back to its own position. When j is not above -1
					// the column is not in this group, and nothing is fired.
					int c = ((IMutableColumnsManager)((IMutableRecord)e.getSource()).getColumns()).getIndexOfColumn(e.getIndex());
					int j = ((IMutableColumnsManager)this.columns).getTrueIndexOfColumn(c);
					if (j > - 1)
					{
						this.fireAfterChange(new RecordChangeEvent(this, j));	
					}
				}
			}
			else
			{
				// Only a flag is kept; the individual change is not queued.
				this.wasValueChanged = true;	
			}
		}


	
		public virtual void beforeChange(RecordChangeEvent e)
		{
			if (this.enableEventsMode)
			{
				if (e.getIndex() == -1)
				{
					this.fireBeforeChange(new RecordChangeEvent(this, - 1));
				}
				else
				{
					int c = ((IMutableColumnsManager)((IMutableRecord)e.getSource()).getColumns()).getIndexOfColumn(e.getIndex());
					int j = ((IMutableColumnsManager)this.columns).getTrueIndexOfColumn(c);
					if (j > - 1)
					{
						this.fireBeforeChange(new RecordChangeEvent(this, j));	
					}
				}
			}
			else
			{
				this.wasValueChanged = true;	
			}
		}
	}
}
