/*
 * A view over a mutable record list that forwards size, columns, comparison and iteration to the
 * wrapped list and hands out plain records in place of mutable ones. The constructor subscribes
 * the view to the wrapped list's change and value-change notices, and each callback re-raises the
 * notice with this view as source and the record unwrapped. When recordListEvents is off,
 * after-notices only set wasRecordChanged or wasRecordValueChanged, and before-notices are
 * dropped.
 */
namespace com.jalvovan.client.api.recordlist
{

	using RecordListChangeEvent = com.jalvovan.client.api.recordlist.events.RecordListChangeEvent;
	using RecordListChangeListener = com.jalvovan.client.api.recordlist.events.RecordListChangeListener;
	using RecordListValueChangeEvent = com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent;
	using RecordListValueChangeListener = com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener;
	
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/jalvovan/client/api/recordlist/IRecordList;com/jalvovan/client/api/recordlist/events/RecordListChangeListener;com/jalvovan/client/api/recordlist/events/RecordListValueChangeListener;")]
	public partial class RecordList:AbstractRecordList, com.jalvovan.client.api.recordlist.IRecordList, com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener, com.jalvovan.client.api.recordlist.events.RecordListChangeListener
	{
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;")]
		private partial class RecordListIterator:com.jalvovan.client.api.recordlist.IRecordListIterator
		{
			/// <summary>
			/// All searching and stepping is done by the wrapped iterator, so this object holds no
			/// position of its own.
			/// </summary>
			public RecordListIterator(RecordList c, com.jalvovan.client.api.recordlist.IRecordListIterator iterator)
			{
				i = c;
				com.ms.vjsharp.lang.ObjectImpl.getClass(c);
				this.iterator = iterator;
			}
			public virtual com.jalvovan.client.api.recordlist.IRecordListIterator cloneIterator()
			{
				// The copy gets its own cloned wrapped iterator, so moving it leaves this one in
				// place, while both keep the same owning list.
				return new RecordListIterator(i, iterator.cloneIterator());
			}
			public virtual bool find(com.jalvovan.client.api.util.ICondition condition)
			{
				return iterator.find(condition);
			}
			public virtual bool findNext()
			{
				return iterator.findNext();
			}
			public virtual bool isSynchronized()
			{
				return iterator.isSynchronized();
			}
			public virtual bool hasNext()
			{
				return iterator.hasNext();
			}
			public virtual object next()
			{
				// The wrapped iterator yields mutable records; each is cast to IMutableRecord and
				// its plain record returned, so callers never get the mutable form.
				return ((com.jalvovan.client.api.recordlist.IMutableRecord) iterator.next()).getRecord();
			}
			public virtual void  remove()
			{
				// Removal through the view is refused in every case, even right after next.
				throw new java.lang.UnsupportedOperationException();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// From here on the wrapped list calls the callbacks below for its changes, so the view
		/// keeps no copy of records or counts.
		/// </summary>
		public RecordList(com.jalvovan.client.api.recordlist.IMutableRecordList mutableRecordList)
		{
			parent = mutableRecordList;
			parent.addRecordListValueChangeListener(this);
			parent.addRecordListChangeListener(this);
		}
		public virtual System.Object MemberwiseClone()
		{
			// The copy wraps a clone of the wrapped list, and its constructor subscribes it to
			// that clone, not to this view's list.
			return new com.jalvovan.client.api.recordlist.RecordList((com.jalvovan.client.api.recordlist.IMutableRecordList) parent.MemberwiseClone());
		}
		public virtual int compareTo(System.Object o)
		{
			// The same instance is equal without touching the wrapped list; any other argument is
			// cast to RecordList, and the order is that of the two wrapped lists.
			if (o == this)
				return 0;
			return parent.compareTo(((com.jalvovan.client.api.recordlist.RecordList) o).getParent());
		}
		public virtual com.jalvovan.client.api.recordlist.IColumns getColumns()
		{
			// Each call builds a new Columns wrapper around the wrapped list's columns.
			return new com.jalvovan.client.api.recordlist.Columns(parent.getColumns());
		}
		public virtual com.jalvovan.client.api.recordlist.IRecordListIterator getFilteredIterator(com.jalvovan.client.api.util.ICondition condition, bool synchronize)
		{
			return new RecordList.RecordListIterator(this, parent.getFilteredIterator(condition, synchronize));
		}
		public virtual com.jalvovan.client.api.recordlist.IRecordListIterator getIterator(bool synchronize)
		{
			return new RecordList.RecordListIterator(this, parent.getIterator(synchronize));
		}
		public virtual java.util.Iterator iterator()
		{
			// Always asks for a synchronized iterator; getIterator(false) gives the other kind.
			return getIterator(true);
		}
		public virtual com.jalvovan.client.api.recordlist.IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize)
		{
			return new RecordList.RecordListIterator(this, parent.getSortedIterator(comparator, synchronize));
		}
		public virtual int size()
		{
			return parent.size();
		}
		private IMutableRecordList getParent()
		{
			return parent;
		}
		public virtual void  afterAdd(RecordListChangeEvent e)
		{
			// With notices enabled, the wrapped mutable record is swapped for its plain record and
			// this view becomes the source; a null event is passed on as is, and a summary event
			// with no record keeps none. With notices off, the change is only noted in
			// wasRecordChanged so it is not lost.
			if (recordListEvents)
				if (e == null)
					fireAfterAdd(e);
				else
					fireAfterAdd(new RecordListChangeEvent(this, e.getRecordChanged() == null ? null : ((IMutableRecord) e.getRecordChanged()).getRecord()));
			else
				wasRecordChanged = true;
		}
		/// <summary>
		/// It sets the same wasRecordChanged flag as afterAdd, so the flag alone does not tell an
		/// add from a remove.
		/// </summary>
		public virtual void  afterRemove(RecordListChangeEvent e)
		{
			if (recordListEvents)
				if (e == null)
					fireAfterRemove(e);
				else
					fireAfterRemove(new RecordListChangeEvent(this, e.getRecordChanged() == null ? null : ((IMutableRecord) e.getRecordChanged()).getRecord()));
			else
				wasRecordChanged = true;
		}
		public virtual void  beforeAdd(RecordListChangeEvent e)
		{
			// Listeners of this view can veto: when fireBeforeAdd returns false the wrapped list's
			// event is stopped. Unlike afterAdd, the event and its record are used without a null
			// check, and with notices off nothing is stopped or recorded.
			if (recordListEvents && !fireBeforeAdd(new RecordListChangeEvent(this, ((IMutableRecord) e.getRecordChanged()).getRecord())))
				e.stop();
		}
		public virtual void  beforeRemove(RecordListChangeEvent e)
		{
			// The remove veto works as in beforeAdd.
			if (recordListEvents && !fireBeforeRemove(new RecordListChangeEvent(this, ((IMutableRecord) e.getRecordChanged()).getRecord())))
				e.stop();
		}
		public virtual void  afterChange(RecordListValueChangeEvent e)
		{
			// The index of the changed value is passed through unchanged alongside the unwrapped
			// record.
			if (recordListEvents)
				fireAfterChange(new RecordListValueChangeEvent(this, e.getRecordChanged() == null ? null : ((IMutableRecord) e.getRecordChanged()).getRecord(), e.getIndex()));
			else
				wasRecordValueChanged = true;
		}
		public virtual void  beforeChange(RecordListValueChangeEvent e)
		{
			// Value changes are not vetoed here: e is never stopped, and with notices off nothing
			// is recorded.
			if (recordListEvents)
				fireBeforeChange(new RecordListValueChangeEvent(this, ((IMutableRecord) e.getRecordChanged()).getRecord(), e.getIndex()));
		}
	}
}
