/*
 * Gives a record typed reads over the abstract getValue and relays change events. The afterChange
 * and beforeChange calls it gets as a RecordChangeListener are sent on to its own listeners, with
 * this record as the source and the same index. enableRecordEvents mutes that relay: while muted,
 * after-changes only set wasValueChanged, before-changes are dropped, and unmuting sends one
 * whole-record after-change. Add and remove replace the listener Vector with a changed copy, so
 * the fire methods walk a snapshot that no other code writes to.
 */
using com.ms.vjsharp.cor;
using java.util;
using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist
{
    /// <summary>
    /// Base of the read-only records: the typed getters over getValue and the change listeners.
    /// It listens to the record it shows and passes each change on with itself as the source.
    /// </summary>
    [JavaFlags(1056)]
    [JavaInterfaces("1;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
    public abstract class AbstractRecord : System.ICloneable, RecordChangeListener
    {
        [JavaFlags(4)]
        public IMutableRecord parent;
        [JavaFlags(4)]
        public bool recordEvents = true;
        /// <summary>
        /// Set by afterChange only while recordEvents is false, and cleared whenever
        /// enableRecordEvents actually flips the state.
        /// </summary>
        [JavaFlags(4)]
        public bool wasValueChanged = false;
        /// <summary>
        /// Null until the first addRecordChangeListener call; it is NonSerialized, so a
        /// deserialized record starts with no listeners.
        /// </summary>
        [System.NonSerialized]
        private Vector recordChangeListeners;

        public abstract object getValue(int index);

        /// <summary>
        /// Shallow copy: the clone shares parent and the listener Vector. Because add and remove
        /// swap in a new Vector, a later registration on either object does not reach the other.
        /// </summary>
        public virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

        object System.ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public virtual bool getValueAsBoolean(int index)
        {
            // A null value fails on the call to booleanValue and a non-Boolean value fails on the
            // cast; the Number getters below fail the same way.
            return ((java.lang.Boolean) getValue(index)).booleanValue();
        }

        public virtual sbyte getValueAsByte(int index)
        {
            // Narrows the int without a range check, so a Number holding 200 comes back as -56
            // (200 - 256).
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

        /// <summary>
        /// While events are off, changes are only flagged; switching them on again sends one
        /// after-change for the whole record (index -1).
        /// </summary>
        public virtual void enableRecordEvents(bool enable)
        {
            // Repeating the current setting changes nothing, so a pending wasValueChanged survives
            // a second enableRecordEvents(false).
            if (recordEvents != enable)
            {
                if (enable && wasValueChanged)
                {
                    fireAfterChange(new RecordChangeEvent(this, -1));
                }
                // Cleared on both flips: going quiet starts a fresh record of changes, and going
                // live has just reported the pending one.
                wasValueChanged = false;
            }
            recordEvents = enable;
        }

        public virtual void afterChange(RecordChangeEvent e)
        {
            if (recordEvents)
            {
                // A new event is built so that listeners see this record, not the inner one, as
                // the source; the index is passed through unchanged.
                fireAfterChange(new RecordChangeEvent(this, e.getIndex()));
            }
            else
            {
                wasValueChanged = true;
            }
        }

        public virtual void beforeChange(RecordChangeEvent e)
        {
            // Unlike afterChange, nothing is remembered while events are off, so the summary event
            // sent on re-enabling is only ever an after-change.
            if (recordEvents)
            {
                fireBeforeChange(new RecordChangeEvent(this, e.getIndex()));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addRecordChangeListener(RecordChangeListener l)
        {
            // Copy-on-write under the instance lock; a listener already present is ignored, so
            // each listener is called at most once per event.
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
                Vector v = recordChangeListeners;
                // The Vector and its count are read once, so a listener added or removed during
                // dispatch takes effect from the next event.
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
