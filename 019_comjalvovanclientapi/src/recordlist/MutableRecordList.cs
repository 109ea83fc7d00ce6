/*
 * Keeps records in a linked list of value lists, each holding its record object in slot 0 and the
 * column values after it. addRecord appends records and an iterator's remove takes them out; both
 * ask listeners for a veto first and report afterwards, or, with events off, set flags that
 * enableMutableRecordListEvents later turns into summary events. Sorted views and filtered views
 * with a condition copy the value lists into lists of their own, and views registered as
 * synchronized also receive records added later. Value changes inside records come back through
 * afterChange and beforeChange and go on to value-change listeners.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;
using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.api.util;
using VetoException=com.jalvovan.client.exceptions.VetoException;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary> This recordlist uses LinkedList to storage all records.</summary>
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IMutableRecordList;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	public partial class MutableRecordList : IMutableRecordList, RecordChangeListener
	{
		[JavaFlags(34)]
		[JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;")]
		[InnerAttribute]
		private partial class RecordListIterator : IRecordListIterator
		{
			/// <summary>
			/// The list whose records, events and flags this iterator reads and changes.
			/// </summary>
			private MutableRecordList owner;

			/// <summary>
			/// The cursor starts before the first element. lastReturned is what remove acts on
			/// until next is called; the list's own callers pass the first element of the list, or
			/// null when it is empty.
			/// </summary>
			public RecordListIterator(MutableRecordList owner, java.util.List list, object lastReturned, bool synchronize)
			{
				this.owner = owner;
				this.synchronize = false;
				this.condition = null;
				this.lastReturned = lastReturned;
				this.list = list;
				this.synchronize = synchronize;
				this.iterator = list.listIterator();
			}

			/// <summary>
			/// Starts the cursor at index, so the next call to next returns the element at that
			/// position; cloneIterator uses this to copy the current position.
			/// </summary>
			private RecordListIterator(MutableRecordList owner, java.util.List list, int index, object lastReturned, bool synchronize)
			{
				this.owner = owner;
				this.synchronize = false;
				this.condition = null;
				this.lastReturned = lastReturned;
				this.list = list;

				this.synchronize = synchronize;
				this.iterator = list.listIterator(index);
			}
			
			///<Javadoc>
			///The method operates only with longer list
			///</Javadoc>
			public virtual IRecordListIterator cloneIterator()
			{
				// *@*VJR201 Replaced
				return new MutableRecordList.RecordListIterator(owner, list, iterator.nextIndex(), lastReturned, synchronize);
			}

			/// <summary>
			/// Condition from the last find call, reused by findNext; null until find has been
			/// called.
			/// </summary>
			private ICondition condition;
			/// <summary>
			/// Moves forward from the current position until a record's read-only view meets the
			/// condition. On a match it steps back one place, so the next call to next returns the
			/// matching record; with no match the cursor ends after the last element and false is
			/// returned.
			/// </summary>
			public virtual bool find(ICondition condition)
			{
				// /!\ to lost curent condition
				// /!\ to override ICondition filter.
				// The condition is kept so findNext can reuse it; a new call to find replaces it.
				this.condition = condition;
				while (this.hasNext())
				{
					// *@*VJR201 Replaced
					if (condition.evaluate(((IMutableRecord) this.next()).getRecord()))
					{
						// previous does not change lastReturned, so after a match remove acts on
						// the matching record.
						this.previous();
						return true;
					}
				}

				return false;
			}

			public virtual bool findNext()
			{
				// Searches again from the current position, which after a successful find is just
				// before the last match, so that match is found again unless next was called in
				// between.
				return this.find(this.condition);
			}

			public virtual bool hasNext()
			{
				return iterator.hasNext();
			}

			public virtual bool isSynchronized()
			{
				return synchronize;
			}

			public virtual object next()
			{
				// *@*VJR004 genCastAllocations
				java.util.List values = (java.util.List) iterator.next();
				// Remembered for remove, which works on value lists rather than on record objects.
				lastReturned = values;
				// Slot 0 of the value list holds the record object; it is created there on first
				// access.
				return owner.getRecordFromValues(values);
			}

			/// <summary>
			/// Unlike next, this leaves lastReturned unchanged.
			/// </summary>
			private object previous()
			{
				// *@*VJR004
				java.util.List values = (java.util.List) iterator.previous();
				return owner.getRecordFromValues(values);
			}

			/// <summary> this method just calls <list.listIterator().remove()/>
			/// and cares of appropriate changes in all filtered iterators.
			/// </summary>
			/// <seealso cref="java.util.ListIterator.remove()">
			/// </seealso>
			public virtual void remove()
			{
				// 06.09.2001
				// *@*VJR004
				java.util.List values = (java.util.List) lastReturned;
				// The event carries the record of the element last returned by next, or of the
				// element passed in at construction if next has not been called yet.
				IMutableRecord record = owner.getRecordFromValues(values);
				RecordListChangeEvent e = new RecordListChangeEvent(owner, record);
				// With events on, any listener can stop the removal; the VetoException is thrown
				// before either list is touched.
				if (owner.enableEventsMode && !owner.fireBeforeRemove(e))
				{
					throw new VetoException("Failed to remove record.");
				}

				// Removes from the list being walked, which may be a filtered or sorted copy, and
				// then from the owner's own record list.
				iterator.remove();
				owner.records.remove(lastReturned);

				if (owner.enableEventsMode)
				{
					owner.fireAfterRemove(e);
				}
				else
				{
					// With events off the removal is only noted; enableMutableRecordListEvents
					// fires summary events for it later.
					owner.wasRecordChanged = true;
				}
			}

			[JavaFlags(4227076)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(34)]
		[JavaInterfaces("2;java/util/Comparator;com/jalvovan/client/api/recordlist/AddToList;")]
		[InnerAttribute]
		private partial class SortIterator : java.util.Comparator, AddToList
		{
			private MutableRecordList owner;

			/// <summary>
			/// Copies the owner's value lists into a new list and sorts that copy, so the owner's
			/// own order is not changed.
			/// </summary>
			public SortIterator(MutableRecordList owner, Comparator comparator)
			{
				this.owner = owner;
				this.siRecords = null;

				this.comparator = null;
				// common between parent and sorted list

				this.siRecords = new ArrayList(owner.records.size());

				// @replaced / @here
				for (java.util.Iterator itor = owner.records.iterator(); itor.hasNext();)
				{
					// *@*VJR004 genCastAllocations
					this.siRecords.add((java.util.List) itor.next());
				}

				// Must be set before sorting, because compare hands every pair to this comparator.
				this.comparator = comparator;
				Collections.sort(this.siRecords, this);
			}

			/// <summary>
			/// Inserts the new value list before the first element that compares greater, so the
			/// list stays sorted and a record equal to existing ones goes after them. Example: keys
			/// 1, 3, 5 and a new 3 give 1, 3, 3, 5; a key larger than all is appended.
			/// </summary>
			public virtual void add(IMutableRecord record)
			{
				java.util.List values = ((AbstractMutableRecord) record).values;
				java.util.ListIterator itor = siRecords.listIterator();
				while (itor.hasNext())
				{
					// *@*VJR004 genCastAllocations
					int idx = itor.nextIndex();
					IMutableRecord r = owner.getRecordFromValues((java.util.List) itor.next());
					if (compare(siRecords.get(idx), values) > 0)
					{

						// *@*VJR106 IGNORED [syntactical error]
						siRecords.listIterator(idx).add(values);
						return ;
					}
				}

				// No greater element was found and the iterator stands at the end, so this
				// appends.
				itor.add(values);
				java.lang.System.@out.println("\n\n!@#== SortedIterator" + record + "\n\n");
			}

			/// <summary>
			/// Turns both value lists into their records and lets the comparator given at
			/// construction compare their read-only views.
			/// </summary>
			public virtual int compare(object o1, object o2)
			{
				// *@*VJR004 genCastAllocations
				IMutableRecord thisRecord = owner.getRecordFromValues((java.util.List) o1);

				// *@*VJR004 genCastAllocations
				IMutableRecord anoRecord = owner.getRecordFromValues((java.util.List) o2);

				return comparator.compare(thisRecord.getRecord(), anoRecord.getRecord());
			}

			/// <summary>
			/// Equality is that of the wrapped comparator, not of this view.
			/// </summary>
			public  override bool Equals(object obj)
			{
				return comparator.Equals(obj);
			}

			public virtual java.util.List getList()
			{
				return siRecords;
			}

			public virtual java.util.ListIterator listIterator()
			{
				return siRecords.listIterator();
			}

			/// <summary>
			/// Gives the first element of the sorted list, used as the new iterator's starting
			/// lastReturned.
			/// </summary>
			public virtual object getLastReturned()
			{
				// An empty list has no first element.
				return (siRecords.size() < 1) ? null : siRecords.get(0);
			}

			[JavaFlags(4227076)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		//****vvv 27/02/2002 addition for condition filtered iterator

		[InnerAttribute]
		[JavaInterfaces("1;com/jalvovan/client/api/recordlist/AddToList;")]
		[JavaFlags(34)]
		private partial class FilteredIterator : AddToList
		{
			private MutableRecordList owner;

			/// <summary>
			/// With a condition, copies into a new list, in the owner's order, each value list
			/// whose record meets it. With null, nothing is copied and getList hands out the
			/// owner's own list.
			/// </summary>
			public FilteredIterator(MutableRecordList owner, ICondition condition)
			{
				this.owner = owner;
				this.siRecords = null;

                this.condition = condition;
				if (condition != null)
				{
					// @replaced / @here
					this.siRecords = new ArrayList(owner.records.size());

					// @replaced / @here
					for (java.util.Iterator itor = owner.records.iterator(); itor.hasNext();)
					{
						// *@*VJR004 genCastAllocations
						java.util.List values = (java.util.List) itor.next();

						if (condition.evaluate(owner.getRecordFromValues(values).getRecord()))
						{
							this.siRecords.add(values);
						}
					}
				}
			}

			public virtual void add(IMutableRecord record)
			{
				// A newly added record joins the filtered list only if it meets the condition; with
				// no condition the list is the owner's own, which already holds it.
				if (condition != null && condition.evaluate(record.getRecord()))
				{
					siRecords.add(((AbstractMutableRecord) record).values);
					java.lang.System.@out.println("\n\n!@#== FilteredIterator" + record + "\n\n");
				}
			}

			/// <summary>
			/// With no condition this is the live owner list, so removing through an iterator over
			/// it changes the owner's records directly.
			/// </summary>
			public virtual java.util.List getList()
			{
				return (condition == null) ? owner.records : siRecords;
			}

			public virtual java.util.ListIterator listIterator()
			{
				if (condition == null)
				{
					return owner.records.listIterator();
				}
				else
				{
					return siRecords.listIterator();
				}
			}

			/// <summary>
			/// The first element of the visible list, or null when that list is empty.
			/// </summary>
			public virtual object getLastReturned()
			{
                if (getList().size() < 1)
				{
					return null;
				}
				else
				{
					return getList().get(0);
				}
			}

			[JavaFlags(4227076)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		//****^^^

        public MutableRecordList()
        {
            // Starts with no records, no synchronized views, events on, no pending changes and an
            // empty column set.
            records = new LinkedList();
            synchronizedIterators = new LinkedList();

            readOnly = null;

            enableEventsMode = true; //25/04/2002
            wasRecordChanged = false; //25/04/2002
            wasRecordValueChanged = false; //25/04/2002

            columns = new MutableColumns();
        }

		/// <summary>
		/// Keeps the given columns as they are; every record created later shares them.
		/// </summary>
		[JavaFlags(4)]
		public MutableRecordList(IMutableColumns columns)
		{
			records = new LinkedList();
			synchronizedIterators = new LinkedList();

			readOnly = null;

			enableEventsMode = true;
			wasRecordChanged = false;
			wasRecordValueChanged = false;

			if (this.columns != columns)
			{
				this.columns = columns;
			}
		}

		/// <summary>
		/// <code>addRecord</code> creates a new IMutableRecord and adds it
		/// to the end of the list.
		/// </summary>
		///
		/// <returns>the new record</returns>
		///
		/// <exception cref="VetoException">when veto record adding.</exception>
		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual IMutableRecord addRecord()
		{
			// @here
			// *@*VJR201 Replaced | *@*VJR004 genCastAllocations
			java.util.List values = new ArrayList(columns.size() + 1);

			//#* @here / @replaced /    *#//
			IMutableRecord record = this.getRecordFromValues(values);

			// The record already exists here, in slot 0 of a value list sized for the columns plus
			// that slot; if a listener vetoes, the value list is never stored.
			RecordListChangeEvent e = new RecordListChangeEvent(this, record);

			if (enableEventsMode && !fireBeforeAdd(e))
			{
				throw new VetoException("Failed to add record.");
			}

			if (records.add(values))
			{
				// Each registered filtered or sorted view is given the new record, so those views
				// keep up with additions.
				java.util.Iterator itor = synchronizedIterators.iterator();
				while (itor.hasNext())
				{
					// *@*VJR004 genCastAllocations
					((AddToList) itor.next()).add(record);
				}

				if (enableEventsMode)
				{
					fireAfterAdd(e);
				}
				else
				{
					// With events off the addition is only noted for a later summary event.
					wasRecordChanged = true;
				}

				return record;
			}

			return null;
		}

		/// <summary>
		/// Removes all records in list
		/// </summary>
		///
		/// <exception cref="VetoException">when veto a record remove</exception>
		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void clear()
		{
			// Uses an unfiltered iterator, so each record is removed through the iterator's remove
			// with its veto and events.
			java.util.Iterator itor = getFilteredIterator(null, true);
			while (itor.hasNext())
			{
				itor.next();
				itor.remove();
			}
		}

		public virtual object MemberwiseClone()
		{
			return super_clone(this);
		}

		public virtual int compareTo(IMutableRecordList anotherRecordList)
		{
			// Orders by columns first; only with equal columns are records compared pair by pair
			// in list order, then by count with fewer first. Example: equal columns and equal
			// first two records, with 2 records against 3, give -1.
			int result = getColumns().compareTo(anotherRecordList.getColumns());
			if (result == 0)
			{
				int thisSize = size();
				int anoSize = anotherRecordList.size();
				result = ((thisSize >= anoSize) ? anoSize : thisSize);


				java.util.Iterator thisIterator;
				java.util.Iterator anoIterator;
				bool isSynchronized = true;
				thisIterator = getFilteredIterator(null, isSynchronized);
				anoIterator = anotherRecordList.getFilteredIterator(null, isSynchronized);
				while (thisIterator.hasNext() && anoIterator.hasNext())
				{
					result = ((IMutableRecord) thisIterator.next()).compareTo(anoIterator.next());
					if (result != 0)
					{
						return result;
					}
				}

				if (thisSize < anoSize)
				{
					return - 1;
				}
				if (thisSize == anoSize)
				{
					return 0;
				}
				return 1;
			}
			return result;
		}

		//@overriden, replaced by compareTo (IMutableRecordList anotherRecordList)
		public virtual int compareTo(object o)
		{
			return compareTo((IMutableRecordList) o);
		}

		public virtual IMutableColumns getColumns()
		{
			return columns;
		}

		/// <summary>
		/// Registering the view makes addRecord push new records into it; in both cases the
		/// returned iterator walks the view's list.
		/// </summary>
		public virtual IRecordListIterator getFilteredIterator(ICondition condition, bool synchronize)
		{
			// @replaced / @here  |  *@*VJR201 Replaced
			MutableRecordList.FilteredIterator filteredIterator = new MutableRecordList.FilteredIterator(this, condition);
			if (synchronize)
			{
				synchronizedIterators.add(filteredIterator);
			}

			// @replaced / @here  | *@*VJR201 Replaced
			return new MutableRecordList.RecordListIterator(this, filteredIterator.getList(), filteredIterator.getLastReturned(), synchronize);
		}

		public virtual IRecordList getRecordList()
		{
			// Built once and cached, so every later call returns the same read-only list.
			if (readOnly == null)
			{
				// new records will not shows in readOnly, next iteration call getRecordList() it was be called once
				readOnly = new RecordList(this);
			}
			return readOnly;
		}

		/// <summary> Equivalent to:
		/// <pre>
		/// IRecordListIterator iterator;
		/// if (records.size() == 0) {
		/// iterator = new RecordListIterator(records, null, synchronize);
		/// } else {
		/// try {
		/// iterator = new RecordListIterator(records, records.getFirst(), synchronize);
		/// } catch (NoSuchElementException nsee) {
		/// // unreachable code;
		/// iterator = null;
		/// }
		/// }
		/// return iterator;
		/// </pre>
		/// </summary>
		/// <param name="synchronize">
		///</param>
		public virtual IRecordListIterator getIterator(bool synchronize)
		{
			// Walks the owner's own list directly; no view is registered here, so synchronize is
			// only stored in the iterator.
			if (records.size() < 1)
			{
				return new MutableRecordList.RecordListIterator(this, records, null, synchronize);
			}
			else
			{
				return new MutableRecordList.RecordListIterator(this, records, records.get(0), synchronize);
			}
		}

		public virtual java.util.Iterator iterator()
		{
            // Plain iteration asks for a synchronized iterator.
            return getIterator(true);
        }

		/// <summary>
		/// Sorts the records present at call time; when registered, records added later are
		/// inserted at their sorted position.
		/// </summary>
		public virtual IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize)
		{

            // @replaced / @here  |  *@*VJR201 Replaced
			MutableRecordList.SortIterator sortIterator = new MutableRecordList.SortIterator(this, comparator);
			if (synchronize)
			{
				synchronizedIterators.add(sortIterator);
			}

            // @replaced / @here  | *@*VJR201 Replaced
			return new MutableRecordList.RecordListIterator(this, sortIterator.getList(), sortIterator.getLastReturned(), synchronize);
		}

		/// <summary>
		///@rewritten 13/09/2001
		///Returns the size of the list.
		///</summary>
		public virtual int size()
		{
			return records.size();
		}

		/// <summary> This method calls when linked list</summary>
		private IMutableRecord getRecordFromValues(java.util.List list)
		{
			// A value list keeps its record object in slot 0, created lazily: an empty list or a
			// null slot 0 gets a new MutableRecord over this same list, registered so that its
			// value changes reach afterChange and beforeChange. Later calls return the stored
			// object.
			IMutableRecord record = null;

			if (list.size() > 0)
			{
				record = (IMutableRecord) list.get(0);
			}

			if (record == null)
			{
                // Record created not only with iterator, but and calls getFirst(), getLast(), get(), remove(), getFilteredIterator()
				record = new MutableRecord(columns, list);
				record.addRecordChangeListener(this);

                // An empty list gets the record appended, which makes it slot 0; otherwise slot 0
                // is overwritten.
                if (list.size() > 0)
				{
					list.set(0, record);
				}
				else
				{
					list.add(record);
				}
			}
			return record;
		}

		/// <summary> This method enables control of fireAfterAdd(), fireAfterRemove(), fireAfterChange()
		/// calls. When this method is called, all changes marked special flag, 
		/// and never fired. When method calls with <code>true</code> (other value),
		/// all marked changes fired and clears marked list. 
		/// </summary>
		public virtual void enableMutableRecordListEvents(bool enable)
		{
			// Only a real switch clears the pending flags. Turning events back on replays recorded
			// changes as one after-add and one after-remove with a null record, and one
			// after-change with a null record and index -1, not as one event per change.
			if (this.enableEventsMode != enable)
			{
				if (enable)
				{
					// if switching is over true
					if (wasRecordChanged)
					{
						// fire add event
						fireAfterAdd(new RecordListChangeEvent(this, null));
						fireAfterRemove(new RecordListChangeEvent(this, null)); // and remove event
					}
					if (wasRecordValueChanged)
					{
						fireAfterChange(new RecordListValueChangeEvent(this, null, - 1)); // change event
					}
				}
				wasRecordChanged = false;
				wasRecordValueChanged = false;
			}
			this.enableEventsMode = enable;
		}

		/// <summary>
		/// if listener is not in the list, this method does nothing
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removeRecordListChangeListener(RecordListChangeListener l)
		{
			// Listener vectors are copy-on-write: a changed copy replaces the field, so a fire
			// loop already running keeps the vector it started with.
			if (recordListChangeListeners != null && recordListChangeListeners.contains(l))
			{
				// *@*VJR004 genCastAllocations
				java.util.Vector v = (Vector) recordListChangeListeners.MemberwiseClone();
				v.removeElement(l);
				recordListChangeListeners = v;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addRecordListChangeListener(RecordListChangeListener l)
		{
			// *@*VJR004 genCastAllocations
			java.util.Vector v = (recordListChangeListeners == null)?new Vector(2):(Vector) recordListChangeListeners.MemberwiseClone();
			// A listener already present is not added twice.
			if (!v.contains(l))
			{
				v.addElement(l);
				recordListChangeListeners = v;
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterAdd(RecordListChangeEvent e)
		{
			// *@*VJR004 genCastAllocations
			if (recordListChangeListeners != null)
			{
				// The field is read once, so listeners added or removed during dispatch take
				// effect only from the next event on.
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListChangeListener) listeners.elementAt(i)).afterAdd(e);
				}
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterRemove(RecordListChangeEvent e)
		{
			// *@*VJR004 genCastAllocations
			if (recordListChangeListeners != null)
			{
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListChangeListener) listeners.elementAt(i)).afterRemove(e);
				}
			}
		}

		[JavaFlags(4)]
		public virtual bool fireBeforeAdd(RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				// *@*VJR004 genCastAllocations
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListChangeListener) listeners.elementAt(i)).beforeAdd(e);
					// The first listener that stops the event ends the loop; later listeners are
					// not asked, and the caller sees false and throws its VetoException.
					if (e.isStopped())
					{
						return false;
					}
				}
			}
			return true;
		}

		[JavaFlags(4)]
		public virtual bool fireBeforeRemove(RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				// *@*VJR004 genCastAllocations
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListChangeListener) listeners.elementAt(i)).beforeRemove(e);
					// Same rule as for adding: the first stop ends the loop and reports false.
					if (e.isStopped())
					{
						return false;
					}
				}
			}
			return true;
		}

		public virtual void afterChange(RecordChangeEvent e)
		{
			// Called by records this list created, since getRecordFromValues registers the list
			// with each one; the record and its column index are passed on in a list-level event.
			if (enableEventsMode)
			{
				fireAfterChange(new RecordListValueChangeEvent(this, e.getSource(), e.getIndex()));
			}
			else
			{
				wasRecordValueChanged = true;
			}
		}

		public virtual void beforeChange(RecordChangeEvent e)
		{
			// With events off, a before-change is dropped and no flag is set for it.
			if (enableEventsMode)
			{
				fireBeforeChange(new RecordListValueChangeEvent(this, e.getSource(), e.getIndex()));
			}
		}

		// control RecordValueChange Listeners!+++
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removeRecordListValueChangeListener(RecordListValueChangeListener l)
		{
			if (recordListValueChangeListeners != null && recordListValueChangeListeners.contains(l))
			{
				// *@*VJR004 genCastAllocations
				java.util.Vector v = (Vector) recordListValueChangeListeners.MemberwiseClone();
				v.removeElement(l);
				recordListValueChangeListeners = v;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addRecordListValueChangeListener(RecordListValueChangeListener l)
		{
			// *@*VJR004 genCastAllocations
			java.util.Vector v = (recordListValueChangeListeners == null)?new Vector(2):(Vector) recordListValueChangeListeners.MemberwiseClone();
			// As with record list listeners, a duplicate is ignored and the field is replaced by
			// the changed copy.
			if (!v.contains(l))
			{
				v.addElement(l);
				recordListValueChangeListeners = v;
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterChange(RecordListValueChangeEvent e)
		{
			// *@*VJR004 genCastAllocations
			if (recordListValueChangeListeners != null)
			{
				java.util.Vector listeners = recordListValueChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListValueChangeListener) listeners.elementAt(i)).afterChange(e);
				}
			}

		}

		[JavaFlags(4)]
		public virtual void fireBeforeChange(RecordListValueChangeEvent e)
		{
			if (recordListValueChangeListeners != null)
			{
				// *@*VJR004
				java.util.Vector listeners = recordListValueChangeListeners;

				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((RecordListValueChangeListener) listeners.elementAt(i)).beforeChange(e);
				}
			}

		}

		// control RecordValueChange Listeners!---

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
