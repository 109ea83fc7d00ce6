/*
 * Holds the listeners, the events switch and the map between original and current column indexes
 * for the mutable column collections. indexes is kept by addColumnToManager and
 * removeColumnFromManager, which the subclasses call as columns come and go, and is read by
 * getIndexOfColumn and getTrueIndexOfColumn in either direction. Its entries are never dropped, so
 * an original index stays valid for the life of the collection. The listener lists are
 * copy-on-write under the object's lock, and the fire methods walk the list read at their start.
 */
using com.ms.vjsharp.cor;
using java.beans;
using java.util;
using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist
{
    /// <summary>
    /// Base of the mutable column collections: listeners of column and property changes, the
    /// events switch and the columns manager. The manager keeps, for every original index a
    /// column ever had (values of removed columns stay in the records), its index without hidden
    /// columns, or -1 once the column is removed.
    /// </summary>
    [JavaFlags(1056)]
    [JavaInterfaces("2;com/jalvovan/client/api/recordlist/IMutableColumnsManager;java/beans/PropertyChangeListener;")]
    public abstract class AbstractMutableColumns : System.ICloneable, IMutableColumnsManager, PropertyChangeListener
    {
        [JavaFlags(4)]
        public java.util.List columns;
        [JavaFlags(4)]
        public bool enableEventsMode = true;
        [JavaFlags(4)]
        public bool wasColumnAdded = false;
        [JavaFlags(4)]
        public bool wasColumnRemoved = false;
        /// <summary>
        /// Slot i is original index i; its value is that column's current index, or -1 once it is
        /// removed.
        /// </summary>
        private java.util.List indexes;
        /// <summary>
        /// Built on the first getColumns call and reused after that.
        /// </summary>
        private IColumns readOnly;
        [System.NonSerialized]
        private Vector columnsChangeListeners;
        [System.NonSerialized]
        private Vector propertyChangeListeners;

        public AbstractMutableColumns() : this(10)
        {
        }

        public AbstractMutableColumns(int initCapacity)
        {
            // Only the capacity is reserved; the map starts empty.
            indexes = new ArrayList(initCapacity);
        }

        public abstract IMutableColumn get(int index);

        public abstract int size();

        public abstract IColumns getColumns();

        /// <summary>
        /// The read-only view of the given columns, built once.
        /// </summary>
        [JavaFlags(4)]
        public virtual IColumns getColumns(IMutableColumns columns)
        {
            // Later calls return the view built first, whatever columns they pass.
            if (readOnly == null)
            {
                readOnly = new Columns(columns);
            }
            return readOnly;
        }

        public virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

        object System.ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// While events are off, adds and removes only set the flags; switching them on again
        /// sends one after-add and one after-remove with no column for what was flagged.
        /// </summary>
        public virtual void enableMutableColumnsEvents(bool enable)
        {
            // Acts only on a real switch, so repeated calls send nothing more.
            if (enableEventsMode != enable)
            {
                if (enable)
                {
                    // Each flag is checked on its own, so only the kinds of change that happened
                    // are sent, each with a null column.
                    if (wasColumnAdded)
                    {
                        fireAfterAdd(new ColumnsChangeEvent(this, null));
                    }
                    if (wasColumnRemoved)
                    {
                        fireAfterRemove(new ColumnsChangeEvent(this, null));
                    }
                }
                // Also cleared when events are switched off, so only changes made during the pause
                // are reported.
                wasColumnAdded = false;
                wasColumnRemoved = false;
            }
            enableEventsMode = enable;
        }

        // Columns manager

        /// <summary>
        /// Registers a new original index for the column that took the given index.
        /// </summary>
        [JavaFlags(4)]
        public virtual void addColumnToManager(int index)
        {
            // Every column at or after the new position moves up one, then the new column gets the
            // next original index. Indexes [0,1,2] with an add at 1 give [0,2,3,1]: original 3 now
            // sits at 1.
            for (int i = 0; i < indexes.size(); i++)
            {
                int j = ((java.lang.Integer) indexes.get(i)).intValue();
                if (j >= index)
                {
                    indexes.set(i, new java.lang.Integer(j + 1));
                }
            }
            indexes.add(new java.lang.Integer(index));
        }

        /// <summary>
        /// Hides the original index of the column that had the given index.
        /// </summary>
        [JavaFlags(4)]
        public virtual void removeColumnFromManager(int index)
        {
            // The removed entry becomes -1 and those after it move down one; no slot is deleted.
            // Indexes [0,2,3,1] with index 2 removed give [0,-1,2,1].
            for (int i = 0; i < indexes.size(); i++)
            {
                int j = ((java.lang.Integer) indexes.get(i)).intValue();
                if (j == index)
                {
                    indexes.set(i, new java.lang.Integer(-1));
                }
                else if (j > index)
                {
                    indexes.set(i, new java.lang.Integer(j - 1));
                }
            }
        }

        /// <summary>
        /// Current indexes of the columns whose names start with group, compared ordinally and case
        /// by case. A full-size array is filled and then cut to the count: names a.x, b, a.y with
        /// group a. give [0, 2].
        /// </summary>
        public virtual int[] getCloumnIndicesByGroup(string group)
        {
            int count = 0;
            int[] found = new int[size()];
            for (int i = 0; i < found.Length; i++)
            {
                if (get(i).getName().StartsWith(group, System.StringComparison.Ordinal))
                {
                    found[count++] = i;
                }
            }
            int[] result = new int[count];
            System.Array.Copy(found, result, count);
            return result;
        }

        public virtual int getIndexOfColumn(int index)
        {
            // An original index outside the map gives -1, as a removed column does.
            if (index < 0 || index >= indexes.size())
            {
                return -1;
            }
            return ((java.lang.Integer) indexes.get(index)).intValue();
        }

        public virtual int getTrueIndexOfColumn(int index)
        {
            // A negative index returns at once, since looking up -1 would find a removed column.
            if (index < 0)
            {
                return -1;
            }
            // Linear search for the original index whose slot holds this current index; with
            // [0,-1,2,1], current 1 gives original 3, and an index no slot holds gives -1.
            return indexes.indexOf(new java.lang.Integer(index));
        }

        /// <summary>
        /// Gives the column with original index columnIndex the index newIndex; a column that
        /// held newIndex moves to the end.
        /// </summary>
        public virtual void setTrueIndexOfColumn(int columnIndex, int newIndex)
        {
            // Pads with -1 so the slot exists; padded slots count as removed.
            while (indexes.size() <= columnIndex)
            {
                indexes.add(new java.lang.Integer(-1));
            }
            // Current indexes stay unique: a column that already holds newIndex moves to one past
            // the largest index. With [0,1,2], moving original 2 to 0 gives [3,1,0].
            int other = indexes.indexOf(new java.lang.Integer(newIndex));
            if (other > -1 && other != columnIndex)
            {
                int last = -1;
                for (int i = 0; i < indexes.size(); i++)
                {
                    last = System.Math.Max(last, ((java.lang.Integer) indexes.get(i)).intValue());
                }
                indexes.set(other, new java.lang.Integer(last + 1));
            }
            indexes.set(columnIndex, new java.lang.Integer(newIndex));
        }

        // Listeners

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addColumnsChangeListener(ColumnsChangeListener l)
        {
            // Copy-on-write as in the other collections: the field gets a new vector, and a
            // listener already present is not added twice.
            Vector v = (columnsChangeListeners != null) ? (Vector) columnsChangeListeners.MemberwiseClone() : new Vector(2);
            if (!v.contains(l))
            {
                v.addElement(l);
                columnsChangeListeners = v;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removeColumnsChangeListener(ColumnsChangeListener l)
        {
            if (columnsChangeListeners != null && columnsChangeListeners.contains(l))
            {
                Vector v = (Vector) columnsChangeListeners.MemberwiseClone();
                v.removeElement(l);
                columnsChangeListeners = v;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addPropertyChangeListener(PropertyChangeListener l)
        {
            Vector v = (propertyChangeListeners != null) ? (Vector) propertyChangeListeners.MemberwiseClone() : new Vector(2);
            if (!v.contains(l))
            {
                v.addElement(l);
                propertyChangeListeners = v;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removePropertyChangeListener(PropertyChangeListener l)
        {
            if (propertyChangeListeners != null && propertyChangeListeners.contains(l))
            {
                Vector v = (Vector) propertyChangeListeners.MemberwiseClone();
                v.removeElement(l);
                propertyChangeListeners = v;
            }
        }

        /// <summary>
        /// A change of one of the columns (its name, its display name) is passed on as it came.
        /// </summary>
        public virtual void propertyChange(PropertyChangeEvent e)
        {
            // Unlike the read-only view, the event is passed on unchanged, with its own source.
            if (propertyChangeListeners != null)
            {
                Vector v = propertyChangeListeners;
                int count = v.size();
                for (int i = 0; i < count; i++)
                {
                    ((PropertyChangeListener) v.elementAt(i)).propertyChange(e);
                }
            }
        }

        [JavaFlags(4)]
        public virtual bool fireBeforeAdd(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                Vector v = columnsChangeListeners;
                int count = v.size();
                for (int i = 0; i < count; i++)
                {
                    ((ColumnsChangeListener) v.elementAt(i)).beforeAdd(e);
                    // The first listener to stop the event ends the loop, and false tells the
                    // caller to cancel the add.
                    if (e.isStopped())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [JavaFlags(4)]
        public virtual void fireAfterAdd(ColumnsChangeEvent e)
        {
            // Cannot be stopped, so every listener is called.
            if (columnsChangeListeners != null)
            {
                Vector v = columnsChangeListeners;
                int count = v.size();
                for (int i = 0; i < count; i++)
                {
                    ((ColumnsChangeListener) v.elementAt(i)).afterAdd(e);
                }
            }
        }

        [JavaFlags(4)]
        public virtual bool fireBeforeRemove(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                Vector v = columnsChangeListeners;
                int count = v.size();
                for (int i = 0; i < count; i++)
                {
                    ((ColumnsChangeListener) v.elementAt(i)).beforeRemove(e);
                    // As for adds: a stop ends the loop, and false cancels the remove.
                    if (e.isStopped())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [JavaFlags(4)]
        public virtual void fireAfterRemove(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                Vector v = columnsChangeListeners;
                int count = v.size();
                for (int i = 0; i < count; i++)
                {
                    ((ColumnsChangeListener) v.elementAt(i)).afterRemove(e);
                }
            }
        }
    }
}
