/*
 * Base for record lists that keeps two listener registries: one for structural add and remove
 * events, and one for value-change events. It also provides the fire methods that notify them.
 * Registration runs under lock(this) and replaces the field with a modified copy, while the fire
 * methods read the field once and loop without locking. Before-add and before-remove can be vetoed
 * by a listener calling stop(); after-events and fireBeforeChange cannot. The recordListEvents
 * flag and the two "was" flags are read and reset only in enableRecordListEvents, which replays
 * one summary round of events when notifications are switched back on.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist
{
    [JavaFlags(1056)]
    public abstract class AbstractRecordList
    {
        /// <summary>
        /// Not serialized, so a deserialized list has a null registry and notifies no one until
        /// listeners are added again.
        /// </summary>
        [NonSerialized, JavaFlags(130)]
        private Vector recordListChangeListeners;
        [JavaFlags(4)]
        public bool recordListEvents = true;
        /// <summary>
        /// If true when events are re-enabled, one afterAdd and one afterRemove are fired, both
        /// carrying a null record.
        /// </summary>
        [JavaFlags(4)]
        public bool wasRecordChanged = false;
        /// <summary>
        /// If true when events are re-enabled, one afterChange is fired with a null record and
        /// index -1.
        /// </summary>
        [JavaFlags(4)]
        public bool wasRecordValueChanged = false;
        [NonSerialized, JavaFlags(130)]
        private Vector recordListValueChangeListeners;
        
        public virtual void enableRecordListEvents(bool enable)
        {
            // Only a real change of state does anything; enabling while already enabled just
            // reassigns the flag.
            if (this.recordListEvents != enable)
            {
                if (enable)
                {
                    if (this.wasRecordChanged)
                    {
                        // Replay events carry no record, so listeners must accept a null from
                        // getRecordChanged.
                        this.fireAfterAdd(new RecordListChangeEvent(this, null));
                        this.fireAfterRemove(new RecordListChangeEvent(this, null));
                    }
                    if (this.wasRecordValueChanged)
                    {
                        this.fireAfterChange(new RecordListValueChangeEvent(this, null, -1));
                    }
                }
                // The "was" flags are cleared on disabling as well as enabling, so each disabled
                // period starts with none pending.
                this.wasRecordChanged = false;
                this.wasRecordValueChanged = false;
            }
            this.recordListEvents = enable;
        }
        
        public virtual void addRecordListChangeListener(RecordListChangeListener l)
        {
            lock(this)
            {
                // The change is made on a MemberwiseClone and then swapped into the field instead
                // of editing the registered Vector in place. The first registration creates a
                // Vector of capacity 2.
                Vector listeners = (this.recordListChangeListeners != null) ? ((Vector) this.recordListChangeListeners.MemberwiseClone()) : new Vector(2);
                // A listener already present, as judged by contains, is not added twice, and the
                // field is left as it was.
                if (!listeners.contains(l))
                {
                    listeners.addElement(l);
                    this.recordListChangeListeners = listeners;
                }
            }
        }
        
        public virtual void removeRecordListChangeListener(RecordListChangeListener l)
        {
            lock(this)
            {
                // Removing a listener that was never added, or removing when none exist, changes
                // nothing.
                if ((this.recordListChangeListeners != null) && this.recordListChangeListeners.contains(l))
                {
                    Vector listeners = (Vector) this.recordListChangeListeners.MemberwiseClone();
                    listeners.removeElement(l);
                    this.recordListChangeListeners = listeners;
                }
            }
        }
        
        [JavaFlags(4)]
        public virtual void fireAfterAdd(RecordListChangeEvent e)
        {
            if (this.recordListChangeListeners != null)
            {
                // The field is read once and the count fixed before looping, so a swap of the
                // field during notification does not change this round.
                Vector listeners = this.recordListChangeListeners;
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
            if (this.recordListChangeListeners != null)
            {
                Vector listeners = this.recordListChangeListeners;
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
            if (this.recordListChangeListeners != null)
            {
                Vector listeners = this.recordListChangeListeners;
                int count = listeners.size();
                for (int i = 0; i < count; i++)
                {
                    ((RecordListChangeListener) listeners.elementAt(i)).beforeAdd(e);
                    // The first listener to call stop() ends the loop; later listeners are not
                    // called, and false tells the caller to cancel.
                    if (e.isStopped())
                    {
                        return false;
                    }
                }
            }
            // With no listeners, or none stopping it, the operation may proceed.
            return true;
        }        

        [JavaFlags(4)]
        public virtual bool fireBeforeRemove(RecordListChangeEvent e)
        {
            if (this.recordListChangeListeners != null)
            {
                Vector listeners = this.recordListChangeListeners;
                int count = listeners.size();
                for (int i = 0; i < count; i++)
                {
                    ((RecordListChangeListener) listeners.elementAt(i)).beforeRemove(e);
                    if (e.isStopped())
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        public virtual void removeRecordListValueChangeListener(RecordListValueChangeListener l)
        {
            lock(this)
            {
                if ((this.recordListValueChangeListeners != null) && this.recordListValueChangeListeners.contains(l))
                {
                    Vector listeners = (Vector) this.recordListValueChangeListeners.MemberwiseClone();
                    listeners.removeElement(l);
                    this.recordListValueChangeListeners = listeners;
                }
            }
        }
        
        public virtual void addRecordListValueChangeListener(RecordListValueChangeListener l)
        {
            lock(this)
            {
                Vector listeners = (this.recordListValueChangeListeners != null) ? ((Vector) this.recordListValueChangeListeners.MemberwiseClone()) : new Vector(2);
                if (!listeners.contains(l))
                {
                    listeners.addElement(l);
                    this.recordListValueChangeListeners = listeners;
                }
            }
        }

        [JavaFlags(4)]
        public virtual void fireAfterChange(RecordListValueChangeEvent e)
        {
            if (this.recordListValueChangeListeners != null)
            {
                Vector listeners = this.recordListValueChangeListeners;
                int count = listeners.size();
                for (int i = 0; i < count; i++)
                {
                    ((RecordListValueChangeListener) listeners.elementAt(i)).afterChange(e);
                }
            }
        }        

        /// <summary>
        /// Unlike fireBeforeAdd and fireBeforeRemove, this returns nothing and ignores isStopped,
        /// so every value listener is always called.
        /// </summary>
        [JavaFlags(4)]
        public virtual void fireBeforeChange(RecordListValueChangeEvent e)
        {
            if (this.recordListValueChangeListeners != null)
            {
                Vector listeners = this.recordListValueChangeListeners;
                int count = listeners.size();
                for (int i = 0; i < count; i++)
                {
                    ((RecordListValueChangeListener) listeners.elementAt(i)).beforeChange(e);
                }
            }
        }        
    }
}
