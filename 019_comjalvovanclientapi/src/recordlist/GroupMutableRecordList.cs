/*
 * Exposes a mutable record list through a column group. Size, iteration and order come from the
 * source list, and each source record is handed out as a GroupMutableRecord cached in wrs. The
 * source's add, remove and value events are fired again to this list's listeners, with the wrapper
 * and the group's column index in place of the source's. The public constructor subscribes to the
 * source list's change and value events, and each new wrapper subscribes this list to record-level
 * changes too. Before events can be vetoed by this list's listeners, which stops the source's
 * event.
 */
using System;
using System.Collections;

using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.api.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace  com.jalvovan.client.api.recordlist

{
	/// <summary>
	/// GroupMutableRecordList. This class is tha same as GroupRecordList, but implements IMutableRecordList.
	///@see com.jalvovan.client.api.recordlist.IMutableRecordList
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/jalvovan/client/api/recordlist/IMutableRecordList;com/jalvovan/client/api/recordlist/events/RecordListChangeListener;com/jalvovan/client/api/recordlist/events/RecordListValueChangeListener;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	public partial class GroupMutableRecordList : IMutableRecordList, RecordListChangeListener, RecordListValueChangeListener, RecordChangeListener
	{

		/// <summary>
		/// Iterator that wraps the records of the source list into group records.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;"), com.ms.vjsharp.cor.JavaFlags(34)]
		private class RecordListIterator : IRecordListIterator
		{
			private GroupMutableRecordList owner;
			private IRecordListIterator iterator;

			public RecordListIterator(GroupMutableRecordList owner, IRecordListIterator iterator)
			{
				this.owner = owner;
				this.iterator = iterator;
			}


			public virtual IRecordListIterator cloneIterator()
			{
				// The clone keeps the same owner, so both iterators share the owner's wrapper
				// cache.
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
				// Each source record is swapped for its cached wrapper, so callers only see group
				// records, and always the same wrapper for the same source record.
				return this.owner.getRecordFromWR((IMutableRecord)this.iterator.next());
			}


			public virtual void remove()
			{
				// Removal acts on the source iterator; this list drops the wrapper in afterRemove,
				// not here.
				this.iterator.remove();
			}
		}


		public GroupMutableRecordList(IMutableRecordList recordList, String group)
		{
			this.readOnly = null;
			// Maps each source record to its group wrapper. Entries are added on first access and
			// removed when the record is removed from the source.
			this.wrs = new java.util.Hashtable();
			this.group = "";
			this.enableEventsMode = true;
			this.wasRecordChanged = false;
			this.wasRecordValueChanged = false;
			this.group = group;
			this.source = recordList;
			this.source.addRecordListValueChangeListener(this);
			this.source.addRecordListChangeListener(this);

			// The group's column view is built over the source's columns and the group name, and
			// the wrappers translate indexes through it.
			this.columns = new GroupMutableColumns(this.source.getColumns(), group);
		}



		/// <summary>
		/// Unlike the public constructor, this one adds no listeners to the source, so a list built
		/// this way gets no source events until they are added.
		/// </summary>
		private GroupMutableRecordList(IMutableRecordList recordList, IMutableColumns columns)
		{
			this.readOnly = null;
			this.wrs = new java.util.Hashtable();
			this.group = "";
			this.enableEventsMode = true;
			this.wasRecordChanged = false;
			this.wasRecordValueChanged = false;
			this.source = recordList;
			this.columns = columns;
		}


		/// <summary>
		/// Clear method realization. DO NOT USE THIS METHOD FOR GroupMutableRecordList!!!
		/// @see com.jalvovan.client.api.recordlist.IMutableRecordList#clear()
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void clear()
		{
			this.source.clear();
		}


		/// <summary>
		/// Clones the list and strips the group prefix from the names of the cloned columns.
		/// </summary>
		public virtual Object MemberwiseClone()
		{
			IMutableRecordList c = super_clone(this);
			// Example: group "addr." has length 5, so a cloned column "addr.city" becomes "city".
			// A name without the prefix stays as it is, and a blank group renames nothing.
			int groupLength = this.group.Trim().Length;
			if (groupLength != 0)
			{
				IMutableColumns cols = c.getColumns();
				int count = cols.size();
				for (int i = 0; i < count; i++)
				{
					IMutableColumn col = cols.@get(i);
					System.String name = col.getName();
					if (name.StartsWith(this.group, StringComparison.Ordinal))
						col.setName(name.Substring(groupLength, name.Length - groupLength));
				}
			}
			return c;
		}


	
		public virtual int compareTo(Object o)
		{
			if ((java.lang.Class.FromType(typeof(GroupMutableRecordList))).isInstance(o))
			{
				// Another group list is unwrapped first, so comparison is always made between
				// source lists.
				return this.source.compareTo(((GroupMutableRecordList)o).getSource());
			}
			else
			{
				return this.source.compareTo(o);
			}
		}


		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IMutableRecordList getSource()
		{
			return this.source;
		}


		public virtual IMutableColumns getColumns()
		{
			return this.columns;
		}


		public virtual IRecordListIterator getFilteredIterator(ICondition condition, bool synchronize)
		{
			return new RecordListIterator(this, this.source.getFilteredIterator(condition, synchronize));
		}


		public virtual IRecordList getRecordList()
		{
			// The read-only view is made once on first request, and the same instance is returned
			// after that.
			if (this.readOnly == null)
			{
				this.readOnly = new RecordList(this);
			}
			return this.readOnly;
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
			// The group narrows columns, not records, so the size is the source's.
			return this.source.size();
		}


		/// <summary>
		/// Returns the one cached wrapper for a source record and creates it on first use. This
		/// list is added as its record-change listener only at creation, so repeated lookups add no
		/// further listeners.
		/// </summary>
		private IMutableRecord getRecordFromWR(IMutableRecord record)
		{
			IMutableRecord c = null;
			// A summary event with no record is passed on with none.
			if (record == null)
				return null;
			c = (IMutableRecord)this.wrs.@get(record);
			if (c == null)
			{
				c = new GroupMutableRecord(record, this.columns, this.group);
				c.addRecordChangeListener(this);
				this.wrs.put(record, c);
			}
			return c;
		}


		
		public virtual void afterAdd(RecordListChangeEvent e)
		{
			this.fireAfterAdd(new RecordListChangeEvent(this, this.getRecordFromWR((IMutableRecord)e.getRecordChanged())));
		}


		
		public virtual void afterRemove(RecordListChangeEvent e)
		{
			// The event is fired before the wrapper is taken out of wrs. Done the other way round,
			// getRecordFromWR would build and cache a new wrapper for a record already removed.
			this.fireAfterRemove(new RecordListChangeEvent(this, this.getRecordFromWR((IMutableRecord)e.getRecordChanged())));
			// The removed record's wrapper is dropped and stops listening to it, so removed records
			// are not kept.
			if (e.getRecordChanged() != null)
			{
				// This ends the subscription the wrapper's constructor made on the source record.
				IMutableRecord c = (IMutableRecord)this.wrs.remove(e.getRecordChanged());
				((IMutableRecord)e.getRecordChanged()).removeRecordChangeListener((RecordChangeListener)c);
			}
		}


		
		public virtual void beforeAdd(RecordListChangeEvent e)
		{
			// A veto of a listener on the group list stops the source's event, so the add is refused.
			if (!this.fireBeforeAdd(new RecordListChangeEvent(this, this.getRecordFromWR((IMutableRecord)e.getRecordChanged()))))
				e.stop();
		}


		
		public virtual void beforeRemove(RecordListChangeEvent e)
		{
			if (!this.fireBeforeRemove(new RecordListChangeEvent(this, this.getRecordFromWR((IMutableRecord)e.getRecordChanged()))))
				e.stop();
		}





		
		public virtual void afterChange(RecordListValueChangeEvent e)
		{
			if (this.enableEventsMode)
			{
				// The source's column index is mapped back to this group's position, and the
				// record is swapped for its wrapper.
				this.fireAfterChange(new RecordListValueChangeEvent(this, 
					this.getRecordFromWR((IMutableRecord)e.getRecordChanged()),
					((IMutableColumnsManager)this.columns).getTrueIndexOfColumn(e.getIndex())));
			}
			else
			{
				this.wasRecordValueChanged = true;	
			}
		}


		/// <summary>
		/// While events are off, before-change events are dropped and no flag is set.
		/// </summary>
		public virtual void beforeChange(RecordListValueChangeEvent e)
		{
			if (this.enableEventsMode)
			{
				this.fireBeforeChange(new RecordListValueChangeEvent(this, 
					this.getRecordFromWR((IMutableRecord)e.getRecordChanged()),
					((IMutableColumnsManager)this.columns).getTrueIndexOfColumn(e.getIndex())));
			}
		}


		/// <summary>
		///  Add event listener. You may turn off events for faster operation with your own implementation 
		///  of RecordListChangeListener and send events by hand.
		///@see com.jalvovan.client.api.recordlist.IMutableRecordList#enableMutableRecordListEvents
		/// </summary>
		/// <param name="enable"> boolean eneble value </param>
		public virtual void enableMutableRecordListEvents(bool enable)
		{
			// Flags are reset only when the mode actually changes. Enabling again fires one
			// summary event for each pending kind, with a null record and, for value changes,
			// index -1. Example: disable, a value changes in the source, enable: listeners get a
			// single afterChange with a null record and -1 instead of one event per change.
			if (this.enableEventsMode != enable)
			{
				if (enable)
				{
					if (this.wasRecordChanged)
					{
						this.fireAfterAdd(new RecordListChangeEvent(this, null));
						this.fireAfterRemove(new RecordListChangeEvent(this, null));
					}
					if (this.wasRecordValueChanged)
						this.fireAfterChange(new RecordListValueChangeEvent(this, null, -1));
				}
				this.wasRecordChanged = false;
				this.wasRecordValueChanged = false;
			}
			// The mode is set after the summary events, so they are fired while enableEventsMode
			// still holds its old value.
			this.enableEventsMode = enable;
		}	// enableMutableRecordListEvents


		
		/// <summary>
		/// Remove event listener and clone it.
		///@see com.jalvovan.client.api.recordlist.IMutableRecordList#removeRecordListChangeListener  
		/// </summary>
		/// <param name="l"> RecordListChangeListener observer object </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  removeRecordListChangeListener(RecordListChangeListener l)
		{
			if (this.recordListChangeListeners != null && this.recordListChangeListeners.contains(l))
			{

				// The vector is copied, changed and then put in the field, so a fire loop already
				// walking the old vector keeps its snapshot undisturbed.
				java.util.Vector v = (java.util.Vector)recordListChangeListeners.MemberwiseClone();
				v.removeElement(l);
				this.recordListChangeListeners = v;
			}
		}	// removeRecordListChangeListener


		
		/// <summary>
		///  Add event listener and clone it.
		///@see com.jalvovan.client.api.recordlist.IMutableRecordList#addRecordListChangeListener
		/// </summary>
		/// <param name="l"> RecordListChangeListener observer object </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  addRecordListChangeListener(RecordListChangeListener l)
		{
			// Same copy-on-write as removal. A listener already present is not added twice, and
			// the field is replaced only when something was added.
			java.util.Vector v = this.recordListChangeListeners != null?(java.util.Vector)recordListChangeListeners.MemberwiseClone():new java.util.Vector(2);

			if (!v.contains(l))
			{
				v.addElement(l);
				this.recordListChangeListeners = v;

			}
		}	// addRecordListChangeListener


		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		/// <summary>
		/// Event. 
		/// @see com.jalvovan.client.api.recordlist.IMutableRecordList#fireAfterAdd
		/// </summary>
		/// <param name="e"></param>
		public virtual void  fireAfterAdd(RecordListChangeEvent e)
		{
			java.util.Vector v;
			int count;
			if (this.recordListChangeListeners != null)
			{
				// The field is read once, so listeners added or removed during dispatch take
				// effect from the next event.
				v = this.recordListChangeListeners;
				count = v.size();
				for (int i = 0; i < count; i++)
					((RecordListChangeListener) v.elementAt(i)).afterAdd(e);
			}
		}


		[com.ms.vjsharp.cor.JavaFlags(4)]
		/// <summary>
		///  Event.
		///@see com.jalvovan.client.api.recordlist.IMutableRecordList#fireAfterRemove
		/// </summary>
		/// <param name="e"></param>
		public virtual void  fireAfterRemove(RecordListChangeEvent e)
		{
			java.util.Vector v;
			int count;
			if (this.recordListChangeListeners != null)
			{
				v = this.recordListChangeListeners;
				count = v.size();
				for (int i = 0; i < count; i++)
					((RecordListChangeListener) v.elementAt(i)).afterRemove(e);
			}
		}


		[com.ms.vjsharp.cor.JavaFlags(4)]
		/// <summary>
		/// Event with veto.
		///@see com.jalvovan.client.api.recordlist.IMutableRecordList#fireBeforeAdd
		/// </summary>
		/// <param name="e"></param>
		public virtual bool  fireBeforeAdd(RecordListChangeEvent e)
		{
			java.util.Vector v;
			int count;
			if (this.recordListChangeListeners != null)
			{
				v = this.recordListChangeListeners;
				count = v.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListChangeListener) v.elementAt(i)).beforeAdd(e);
					// The first listener that stops the event ends the loop; later listeners do
					// not see it, and false reports the veto.
					if (e.isStopped())
						return false;
				}
			}
			return true;
		}	// fireBeforeAdd


		[com.ms.vjsharp.cor.JavaFlags(4)]
		/// <summary>
		/// Event with veto.
		///@see com.jalvovan.client.api.recordlist.IMutableRecordList#fireBeforeRemove  
		/// </summary>
		/// <param name="e"></param>
		public virtual bool  fireBeforeRemove(RecordListChangeEvent e)
		{
			java.util.Vector v;
			int count;
			if (this.recordListChangeListeners != null)
			{
				v = this.recordListChangeListeners;
				count = v.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListChangeListener) v.elementAt(i)).beforeRemove(e);
					if (e.isStopped())
						return false;
				}
			}
			return true;
		}


		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual IMutableRecord  addRecord()
		{
			// The source creates the record; the caller gets its group wrapper, cached and
			// subscribed like any other.
			return this.getRecordFromWR(this.source.addRecord());
		}




		public virtual void  afterChange(RecordChangeEvent e)
		{
			if (this.enableEventsMode)
			{
				// These events come from the wrappers, which already fire with themselves as
				// source and with the group's index, so nothing is remapped here.
				this.fireAfterChange(new RecordListValueChangeEvent(this,e.getSource(), e.getIndex()));
			}
			else
			{
				this.wasRecordValueChanged = true;	
			}
		}


		public virtual void  beforeChange(RecordChangeEvent e)
		{
			if (this.enableEventsMode)
			{
				this.fireBeforeChange(new RecordListValueChangeEvent(this,e.getSource(), e.getIndex()));
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  removeRecordListValueChangeListener(RecordListValueChangeListener l)
		{
			if (this.recordListValueChangeListeners != null && this.recordListValueChangeListeners.contains(l))
			{

				// Same copy-on-write scheme as for the record-list change listeners.
				java.util.Vector v = (java.util.Vector)recordListValueChangeListeners.MemberwiseClone();
				v.removeElement(l);
				this.recordListValueChangeListeners = v;
			}
		}	// removeChangeListener


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  addRecordListValueChangeListener(RecordListValueChangeListener l)
		{
			java.util.Vector v = this.recordListValueChangeListeners != null?(java.util.Vector)recordListValueChangeListeners.MemberwiseClone():new java.util.Vector(2);

			if (!v.contains(l))
			{
				v.addElement(l);
				this.recordListValueChangeListeners = v;

			}
		}	// addChangeListener


		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  fireAfterChange(RecordListValueChangeEvent e)
		{
			java.util.Vector v;
			int count;
			if (this.recordListValueChangeListeners != null)
			{
				v = this.recordListValueChangeListeners;
				count = v.size();
				for (int i = 0; i < count; i++)
					((RecordListValueChangeListener) v.elementAt(i)).afterChange(e);
			}
		}


		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  fireBeforeChange(RecordListValueChangeEvent e)
		{
			java.util.Vector v;
			int count;
			if (this.recordListValueChangeListeners != null)
			{
				v = this.recordListValueChangeListeners;
				count = v.size();
				for (int i = 0; i < count; i++)
					((RecordListValueChangeListener) v.elementAt(i)).beforeChange(e);
			}
		}	// fireBeforeChange


	}
}
