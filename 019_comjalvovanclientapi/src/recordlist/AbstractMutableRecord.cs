/*
 * Stores, reads and copies the values of a mutable record and reports changes to its listeners.
 * setValue checks a current column index and the value's type, maps the index through the columns
 * manager to the column's original index and stores the value one slot further on, so a value
 * stays with its column when columns move or are removed. The typed accessors convert to and from
 * the java.lang wrappers through getValue and setValue. enableMutableRecordEvents pauses the
 * events and sends one summary on resume, and listeners are copy-on-write under the object's lock.
 */
using com.ms.vjsharp.cor;
using java.util;
using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist
{
    /// <summary>
    /// Base of the mutable records: the values (slot 0 holds the record itself, a column's value
    /// sits at its original index plus one), the typed accessors over getValue and setValue, the
    /// change listeners and the read-only view.
    /// </summary>
    [JavaFlags(1056)]
    public abstract class AbstractMutableRecord : System.ICloneable
    {
        /// <summary>
        /// Built on the first getRecord call and reused after that.
        /// </summary>
        [JavaFlags(4)]
        public IRecord readOnly;
        /// <summary>
        /// Slot 0 holds the record; the column with original index i has its value in slot i + 1.
        /// </summary>
        [JavaFlags(4)]
        public java.util.List values;
        [JavaFlags(4)]
        public IMutableColumns parentColumns;
        [JavaFlags(4)]
        public bool enableEventsMode = true;
        [JavaFlags(4)]
        public bool wasValueChanged = false;
        [System.NonSerialized]
        private Vector recordChangeListeners;

        public abstract object getValue(int index);

        public abstract IRecord getRecord();

        /// <summary>
        /// The read-only view of the given record, built once.
        /// </summary>
        [JavaFlags(4)]
        public virtual IRecord getRecord(IMutableRecord record)
        {
            if (readOnly == null)
            {
                readOnly = new Record(record);
            }
            return readOnly;
        }

        /// <summary>
        /// Checks the index and the value against the column's type, then stores the value under
        /// the column's original index. Listeners are told before and after, with that index.
        /// </summary>
        [JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
        public virtual void setValue(int index, object newValue)
        {
            IMutableColumns columns = ((IMutableRecord) this).getColumns();
            // The index is the column's current position, not its original index.
            if (index < 0 || index >= columns.size())
            {
                throw new MutableRecordException("Column index out of range: " + index);
            }
            java.lang.Class type = columns.get(index).getType();
            // A null value passes the check, and so does any value when the column has no type.
            if (newValue != null && type != null && !type.isInstance(newValue))
            {
                throw new MutableRecordException("Value doesn't match the type of column " + columns.get(index).getName() + ".");
            }
            // Current index 1 with map [0,-1,2,1] gives original 3, which the event carries and
            // which goes into slot 4.
            int trueIndex = ((IMutableColumnsManager) columns).getTrueIndexOfColumn(index);
            RecordChangeEvent e = new RecordChangeEvent(this, trueIndex);
            if (enableEventsMode)
            {
                // The before-event has no stop check here, so the value is stored whatever the
                // listeners do.
                fireBeforeChange(e);
            }
            trueIndex++; // values[0] holds the record
            // Pads with nulls to reach the slot: with two slots and slot 4 needed, three nulls are
            // added, then slot 4 is set.
            while (trueIndex >= values.size())
            {
                values.add(null);
            }
            values.set(trueIndex, newValue);
            if (enableEventsMode)
            {
                fireAfterChange(e);
            }
            else
            {
                wasValueChanged = true;
            }
        }

        /// <summary>
        /// Removes all values; slot 0 keeps the record.
        /// </summary>
        public virtual void clear()
        {
            // Index -1 marks a change of the whole record.
            RecordChangeEvent e = new RecordChangeEvent(this, -1);
            if (enableEventsMode)
            {
                fireBeforeChange(e);
            }
            // Removes from the end down to slot 0, which is kept; with one slot or none nothing is
            // removed.
            while (values.size() > 1)
            {
                values.remove(values.size() - 1);
            }
            if (enableEventsMode)
            {
                fireAfterChange(e);
            }
            else
            {
                wasValueChanged = true;
            }
        }

        public virtual object MemberwiseClone()
        {
            // The clone gets a copy of the columns, so later column changes on either side do not
            // reach the other.
            return clone((IMutableColumns) ((IMutableRecord) this).getColumns().MemberwiseClone());
        }

        object System.ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// A new record over the given columns; each column takes the value of the column of the
        /// same name here, or null.
        /// </summary>
        public virtual object clone(IMutableColumns columns)
        {
            IMutableRecord self = (IMutableRecord) this;
            object[] copy = new object[columns.size()];
            for (int i = 0; i < copy.Length; i++)
            {
                // Columns are matched by name, not position; a name found nowhere here leaves
                // null, and values are copied by reference.
                int index = self.getColumns().indexOf(columns.get(i).getName());
                if (index > -1)
                {
                    copy[i] = self.getValue(index);
                }
            }
            return new MutableRecord(columns, copy);
        }

        public virtual bool getValueAsBoolean(int index)
        {
            // Each getter casts the stored value, so it must be a java.lang.Boolean here, or a
            // java.lang.Number in the numeric getters; any other type makes the cast throw.
            return ((java.lang.Boolean) getValue(index)).booleanValue();
        }

        public virtual sbyte getValueAsByte(int index)
        {
            // Narrowed from intValue, so 300 gives 44.
            return (sbyte) ((java.lang.Number) getValue(index)).intValue();
        }

        public virtual double getValueAsDouble(int index)
        {
            return ((java.lang.Number) getValue(index)).doubleValue();
        }

        public virtual float getValueAsFloat(int index)
        {
            return ((java.lang.Number) getValue(index)).floatValue();
        }

        public virtual int getValueAsInt(int index)
        {
            return ((java.lang.Number) getValue(index)).intValue();
        }

        public virtual long getValueAsLong(int index)
        {
            return ((java.lang.Number) getValue(index)).longValue();
        }

        public virtual short getValueAsShort(int index)
        {
            return ((java.lang.Number) getValue(index)).shortValue();
        }

        public virtual void setValueAsBoolean(int index, bool newValue)
        {
            // Each setter boxes the value in its java.lang wrapper and goes through setValue, so
            // the index and type checks and the events apply.
            setValue(index, new java.lang.Boolean(newValue));
        }

        public virtual void setValueAsByte(int index, sbyte newValue)
        {
            setValue(index, new java.lang.Byte(newValue));
        }

        public virtual void setValueAsDouble(int index, double newValue)
        {
            setValue(index, new java.lang.Double(newValue));
        }

        public virtual void setValueAsFloat(int index, float newValue)
        {
            setValue(index, new java.lang.Float(newValue));
        }

        public virtual void setValueAsInt(int index, int newValue)
        {
            setValue(index, new java.lang.Integer(newValue));
        }

        public virtual void setValueAsLong(int index, long newValue)
        {
            setValue(index, new java.lang.Long(newValue));
        }

        public virtual void setValueAsShort(int index, short newValue)
        {
            setValue(index, new java.lang.Short(newValue));
        }

        /// <summary>
        /// While events are off, changes are only flagged; switching them on again sends one
        /// after-change for the whole record (index -1).
        /// </summary>
        public virtual void enableMutableRecordEvents(bool enable)
        {
            // Acts only on a real switch; resuming after changes sends one after-change with index
            // -1.
            if (enableEventsMode != enable)
            {
                if (enable && wasValueChanged)
                {
                    fireAfterChange(new RecordChangeEvent(this, -1));
                }
                // Also cleared when events are switched off, so only changes made during the pause
                // count.
                wasValueChanged = false;
            }
            enableEventsMode = enable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addRecordChangeListener(RecordChangeListener l)
        {
            // Copy-on-write: the field gets a new vector, so a loop holding the old one is not
            // disturbed; a listener already present is not added twice.
            Vector v = (recordChangeListeners != null) ? (Vector) recordChangeListeners.MemberwiseClone() : new Vector(2);
            if (!v.contains(l))
            {
                v.addElement(l);
                recordChangeListeners = v;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removeRecordChangeListener(RecordChangeListener l)
        {
            if (recordChangeListeners != null && recordChangeListeners.contains(l))
            {
                Vector v = (Vector) recordChangeListeners.MemberwiseClone();
                v.removeElement(l);
                recordChangeListeners = v;
            }
        }

        [JavaFlags(4)]
        public virtual void fireAfterChange(RecordChangeEvent e)
        {
            if (recordChangeListeners != null)
            {
                // Works on the vector held at this moment; listeners added meanwhile are first
                // called on the next change.
                Vector v = recordChangeListeners;
                int count = v.size();
                for (int i = 0; i < count; i++)
                {
                    ((RecordChangeListener) v.elementAt(i)).afterChange(e);
                }
            }
        }

        [JavaFlags(4)]
        public virtual void fireBeforeChange(RecordChangeEvent e)
        {
            if (recordChangeListeners != null)
            {
                // No stop check: every listener sees the before-event, and the change goes ahead.
                Vector v = recordChangeListeners;
                int count = v.size();
                for (int i = 0; i < count; i++)
                {
                    ((RecordChangeListener) v.elementAt(i)).beforeChange(e);
                }
            }
        }
    }
}
