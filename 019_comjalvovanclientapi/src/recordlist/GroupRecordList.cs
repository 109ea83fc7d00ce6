/*
 * Read-only list view over a source record list through a column group. Size, iteration and order
 * come from the source, and each source record is handed out as a cached GroupRecord wrapper. The
 * source's add, remove and value events are passed on with the wrapper and the group's column
 * index. While recordListEvents is off, after events only set wasRecordChanged or
 * wasRecordValueChanged, but before events still go through and can be vetoed. It also removes the
 * matching group column when a column is removed from the source's columns.
 */
using System;
using System.Collections;

using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.api.util;


namespace com.jalvovan.client.api.recordlist


{
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/jalvovan/client/api/recordlist/IRecordList;com/jalvovan/client/api/recordlist/events/ColumnsChangeListener;com/jalvovan/client/api/recordlist/events/RecordListChangeListener;com/jalvovan/client/api/recordlist/events/RecordListValueChangeListener;")]
	/// <summary>
	/// GroupRecordList.
	///@see com.jalvovan.client.api.recordlist.IRecordList
	/// </summary>
	public partial class GroupRecordList : AbstractRecordList, IRecordList, ColumnsChangeListener, RecordListChangeListener, RecordListValueChangeListener
	{

		/// <summary>
		/// Iterator that wraps the records of the source list into group records.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;"), com.ms.vjsharp.cor.JavaFlags(34)]
		private class RecordListIterator : IRecordListIterator
		{
			private GroupRecordList owner;
			private IRecordListIterator iterator;

			public RecordListIterator(GroupRecordList owner, IRecordListIterator iterator)
			{
				this.owner = owner;
				this.iterator = iterator;
			}


			public virtual IRecordListIterator cloneIterator()
			{
				return new RecordListIterator(this.owner, this.iterator.cloneIterator());
			}


			public virtual bool find(ICondition condition)
			{
				return this.iterator.find(condition);
			}


			public virtual bool findNext()
			{
				return this.iterator.findNext();
			}


			public virtual bool hasNext()
			{
				return this.iterator.hasNext();
			}


			public virtual bool isSynchronized()
			{
				return this.iterator.isSynchronized();
			}


			public virtual Object next()
			{
				// As in the mutable list, callers get the shared wrapper of each source record.
				return this.owner.getRecordFromWR((IRecord)this.iterator.next());
			}


			public virtual void remove()
			{
				this.iterator.remove();
			}
		}


		/// <summary>
		/// Builds a list over the given source and columns without subscribing to the source's
		/// events; the wrapper cache starts empty.
		/// </summary>
		private GroupRecordList(IRecordList recordList, IMutableColumns columns)
		{
			this.columns = new MutableColumns();
			this.wrs = new java.util.Hashtable();
			this.group = "";
			this.source = recordList;
			this.columns = columns;
		}


		public virtual Object MemberwiseClone()
		{
			// The clone shares the source record list but gets its own copy of the columns and its
			// own wrapper cache.
			return (new GroupRecordList(this.source, ((IMutableColumns) this.columns.MemberwiseClone())));
		}


		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IRecordList getSource()
		{
			return this.source;
		}


		public virtual int compareTo(Object o)
		{
			if ((java.lang.Class.FromType(typeof(GroupRecordList))).isInstance(o))
			{
				return this.source.compareTo(((GroupRecordList)o).getSource());
			}
			else
			{
				return this.source.compareTo(o);
			}
		}


		public virtual IColumns getColumns()
		{
			// Callers get the IColumns view of the group's mutable columns, not the mutable
			// columns themselves.
			return this.columns.getColumns();
		}


		public virtual IRecordListIterator getFilteredIterator(ICondition condition, bool synchronize)
		{
			return new RecordListIterator(this, this.source.getFilteredIterator(condition, synchronize));
		}


		public virtual IRecordListIterator getIterator(bool synchronize)
		{
			return new RecordListIterator(this, this.source.getIterator(synchronize));
		}


		public virtual java.util.Iterator iterator()
		{
			return this.getIterator(true);
		}


		public virtual IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize)
		{
			return new RecordListIterator(this, this.source.getSortedIterator(comparator, synchronize));
		}


	
		public virtual int size()
		{
			return this.source.size();
		}


		public virtual void afterRemove(ColumnsChangeEvent e)
		{
			// Group column events are switched off around the removal and back on after it, even
			// when the event came from some other columns.
			this.columns.enableMutableColumnsEvents(false);
			if (e.getSource() == this.source.getColumns())
			{
				IColumn c = (IColumn) e.getColumnChanged();
				System.String nCol = c.getName();
				// Source column names carry the group prefix, and the group column is found by the
				// bare name. Example: with group "addr.", removing source column "addr.city"
				// removes group column "city".
				if (nCol.StartsWith(this.group, StringComparison.Ordinal))
					nCol = nCol.Substring(this.group.Length);
				this.columns.removeColumn(this.columns.indexOf(nCol));
			}
			this.columns.enableMutableColumnsEvents(true);
		}


		public virtual void beforeAdd(ColumnsChangeEvent e)
		{
			// Nothing is done before a column is added or removed; removal is handled only
			// afterwards.
			return ;
		}


		public virtual void beforeRemove(ColumnsChangeEvent e)
		{
		}


		/// <summary>
		/// Gives one cached wrapper per source record, kept until the record is removed. Unlike the
		/// mutable list, it adds no listener to the wrapper.
		/// </summary>
		private IRecord getRecordFromWR(IRecord record)
		{
			IRecord c = null;
			// A summary event with no record is passed on with none.
			if (record == null)
				return null;
			c = (IRecord)this.wrs.@get(record);
			if (c == null)
			{
				c = new GroupRecord(record, this.columns.getColumns(), this.group);
				this.wrs.put(record, c);
			}
			return c;
		}


	
		public virtual void afterAdd(RecordListChangeEvent e)
		{
			if (this.recordListEvents)
			{
				// A null event is passed on as null instead of being wrapped.
				if (e == null)
				{
					this.fireAfterAdd(e);
				}
				else
				{
					this.fireAfterAdd(new RecordListChangeEvent(this, this.getRecordFromWR((IRecord) e.getRecordChanged())));
				}
			}
			else
			{
				// With events off only the flag is set, and no wrapper is created.
				this.wasRecordChanged = true;	
			}
		}


		public virtual void afterRemove(RecordListChangeEvent e)
		{
			if (this.recordListEvents)
			{
				if (e == null)
				{
					this.fireAfterRemove(e);
				}
				else
				{
					this.fireAfterRemove(new RecordListChangeEvent(this, 
						this.getRecordFromWR((IRecord) e.getRecordChanged())));
				}
			}
			else
			{
				this.wasRecordChanged = true;	
			}
			// The removed record's wrapper is dropped and stops listening to it, so removed records
			// are not kept.
			if (e != null && e.getRecordChanged() != null)
			{
				IRecord c = (IRecord) this.wrs.remove(e.getRecordChanged());
				// A record never wrapped has no cache entry, so there is nothing to unsubscribe.
				if (c != null)
					((IRecord) e.getRecordChanged()).removeRecordChangeListener((RecordChangeListener) c);
			}
		}


		/// <summary>
		/// Before events are always passed on, whatever recordListEvents says; a veto of a
		/// listener here stops the source's event.
		/// </summary>
		public virtual void beforeAdd(RecordListChangeEvent e)
		{
			if (!this.fireBeforeAdd(new RecordListChangeEvent(this, 
				this.getRecordFromWR((IRecord) e.getRecordChanged()))))
				e.stop();
		}


		public virtual void beforeRemove(RecordListChangeEvent e)
		{
			if (!this.fireBeforeRemove(new RecordListChangeEvent(this, 
				this.getRecordFromWR((IRecord) e.getRecordChanged()))))
				e.stop();
		}





		public virtual void afterChange(RecordListValueChangeEvent e)
		{
			if (this.recordListEvents)
			{
				// The source's column index is mapped back to the group's position, and the record
				// is swapped for its wrapper, which is created now if it was not yet cached.
				this.fireAfterChange(new RecordListValueChangeEvent(this, 
					this.getRecordFromWR((IRecord) e.getRecordChanged()),
					((IMutableColumnsManager)this.columns).getTrueIndexOfColumn(e.getIndex())));
			}
			else
			{
				this.wasRecordValueChanged = true;	
			}
		}


		public virtual void beforeChange(RecordListValueChangeEvent e)
		{
			// While events are off, before-change events are dropped with no flag set.
			if (this.recordListEvents)
			{
				this.fireBeforeChange(new RecordListValueChangeEvent(this, 
					this.getRecordFromWR((IRecord) e.getRecordChanged()),
					((IMutableColumnsManager)this.columns).getTrueIndexOfColumn(e.getIndex())));
			}
		}
	}
}
