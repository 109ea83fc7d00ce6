/*
 * Passes the column changes of a mutable column collection on to listeners of a read-only view.
 * Each incoming event is rebuilt by toView with this view as source and the changed column swapped
 * for its read-only column. enableColumnsEvents pauses the forwarding: before-events are dropped,
 * after-events only set wasColumnChanged, and resuming sends one summary pair. Listener lists are
 * copy-on-write under the object's lock, and each fire method walks the list it read at its start.
 */
using com.ms.vjsharp.cor;
using java.beans;
using java.util;
using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist
{
    /// <summary>
    /// Base of the read-only column views: it listens to the mutable columns it is bound to and
    /// passes their column and property changes on with itself as the source and the read-only
    /// column as the changed column.
    /// </summary>
    [JavaFlags(1056)]
    [JavaInterfaces("2;com/jalvovan/client/api/recordlist/events/ColumnsChangeListener;java/beans/PropertyChangeListener;")]
    public abstract class AbstractColumns : System.ICloneable, ColumnsChangeListener, PropertyChangeListener
    {
        /// <summary>
        /// When false, before-events are dropped and after-events only set wasColumnChanged.
        /// </summary>
        [JavaFlags(4)]
        public bool columnsEvents = true;
        [JavaFlags(4)]
        public bool wasColumnChanged = false;
        [JavaFlags(4)]
        public IMutableColumns parent;
        /// <summary>
        /// Listeners are not serialized; a null list is read by every fire method as having no
        /// listeners.
        /// </summary>
        [System.NonSerialized]
        private Vector columnsChangeListeners;
        [System.NonSerialized]
        private Vector propertyChangeListeners;

        /// <summary>
        /// Shallow copy: a clone starts with the same listener vectors, but add and remove replace
        /// the field with a new vector, so the two stop sharing at their next listener change.
        /// </summary>
        public virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

        object System.ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// While events are off, adds and removes are only flagged; switching them on again sends
        /// one after-add and one after-remove with no column.
        /// </summary>
        public virtual void enableColumnsEvents(bool enable)
        {
            // Acts only on a real switch, so enabling twice sends the summary once.
            if (columnsEvents != enable)
            {
                if (enable && wasColumnChanged)
                {
                    // The flag does not record which kind of change happened, so both an add and a
                    // remove are sent, each with a null column.
                    fireAfterAdd(new ColumnsChangeEvent(this, null));
                    fireAfterRemove(new ColumnsChangeEvent(this, null));
                }
                // Also cleared when events are switched off, so only changes made during the pause
                // are summed up.
                wasColumnChanged = false;
            }
            columnsEvents = enable;
        }

        private ColumnsChangeEvent toView(ColumnsChangeEvent e)
        {
            // The incoming column must be an IMutableColumn; a null column, as in a summary event,
            // stays null.
            IMutableColumn column = (IMutableColumn) e.getColumnChanged();
            return new ColumnsChangeEvent(this, (column == null) ? null : column.getColumn());
        }

        /// <summary>
        /// Dropped while paused and not flagged, since nothing has changed yet.
        /// </summary>
        public virtual void beforeAdd(ColumnsChangeEvent e)
        {
            if (columnsEvents)
            {
                fireBeforeAdd(toView(e));
            }
        }

        public virtual void afterAdd(ColumnsChangeEvent e)
        {
            if (columnsEvents)
            {
                fireAfterAdd(toView(e));
            }
            else
            {
                wasColumnChanged = true;
            }
        }

        public virtual void beforeRemove(ColumnsChangeEvent e)
        {
            if (columnsEvents)
            {
                fireBeforeRemove(toView(e));
            }
        }

        public virtual void afterRemove(ColumnsChangeEvent e)
        {
            if (columnsEvents)
            {
                fireAfterRemove(toView(e));
            }
            else
            {
                wasColumnChanged = true;
            }
        }

        public virtual void propertyChange(PropertyChangeEvent e)
        {
            // Only the source changes; the property name and the old and new values are kept.
            firePropertyChange(new PropertyChangeEvent(this, e.getPropertyName(), e.getOldValue(), e.getNewValue()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addColumnsChangeListener(ColumnsChangeListener l)
        {
            // Copy-on-write: the new vector replaces the field, so a fire loop holding the old one
            // is not disturbed; a listener already present is not added twice.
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
            // Removing a listener that is not registered does nothing.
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

        [JavaFlags(4)]
        public virtual void firePropertyChange(PropertyChangeEvent e)
        {
            if (propertyChangeListeners != null)
            {
                // Works on the vector held at this moment; a listener added during the loop is
                // first called on the next event.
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
                    // A listener that stops the event ends the loop, later listeners are not
                    // asked, and false tells the caller to cancel the add.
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
            if (columnsChangeListeners != null)
            {
                // After-events cannot be stopped, so every listener is called.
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
                    // As for adds: the first stop ends the loop and false cancels the remove.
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
