/*
 * Read-only wrapper around one IMutableColumn that forwards reads to it and relays its property
 * changes. The constructor subscribes the wrapper to the mutable column, and propertyChange
 * re-fires each event with the wrapper as source, so listeners of the read-only view receive the
 * wrapper rather than the mutable column. Listener registration is copy-on-write: add and remove
 * swap in an altered copy of the vector under the object lock, and firing walks whichever vector
 * was current when it began.
 */
namespace com.jalvovan.client.api.recordlist;

using System.Runtime.CompilerServices;
using java.beans;
using java.util;

public partial class Column : IColumn, PropertyChangeListener {

  public Column(IMutableColumn parent) {
    mutableColumn = parent;
    mutableColumn.addPropertyChangeListener(this);
  }

  public virtual object MemberwiseClone() {
    // The clone wraps a clone of the mutable column, so it reports changes of the copied column,
    // not of this one.
    return new Column((IMutableColumn) mutableColumn.MemberwiseClone());
  }

  object System.ICloneable.Clone() {
    return MemberwiseClone();
  }

  public virtual int compareTo(object o) {
    // The argument must be a Column or the cast throws; the order is the one the two mutable
    // columns give.
    return mutableColumn.compareTo(((Column) o).getParent());
  }

  public virtual string getDisplayName() {
    return mutableColumn.getDisplayName();
  }

  public virtual string getName() {
    return mutableColumn.getName();
  }

  public virtual java.lang.Class getType() {
    return mutableColumn.getType();
  }

  private IMutableColumn getParent() {
    return mutableColumn;
  }

  /**
   * Removes a PropertyChangeListener from the listener list.
   */
  [MethodImpl(MethodImplOptions.Synchronized)]
  public virtual void removePropertyChangeListener(PropertyChangeListener l) {
    if (propertyChangeListeners != null && propertyChangeListeners.contains(l)) {
        // A copy is changed and then swapped in, so a firing loop already walking the old vector
        // is not disturbed.
        Vector v = (Vector) propertyChangeListeners.MemberwiseClone();
        v.removeElement(l);
        propertyChangeListeners = v;
    }
  }

  /**
   * Adds a PropertyChangeListener to the listener list.
   * The listener is registered for all properties.
  */
  [MethodImpl(MethodImplOptions.Synchronized)]
  public virtual void addPropertyChangeListener(PropertyChangeListener l) {
    Vector v = (propertyChangeListeners != null) ? (Vector) propertyChangeListeners
        .MemberwiseClone() : new Vector(2);

    // A listener already registered is not added a second time.
    if (!v.contains(l)) {
        v.addElement(l);
        propertyChangeListeners = v;
    }
  }

  /**
   * Fires a property change event for a particular index
   * to all registered listeners in an atomic operation.
   */
  protected virtual void firePropertyChange(PropertyChangeEvent e) {
    if (propertyChangeListeners != null) {
      // No lock is taken here: the local reference pins the current vector, and add and remove
      // never modify a vector in place.
      Vector targets = propertyChangeListeners;
      int cnt = targets.size();
      for (int i = 0; i < cnt; i++) {
        ((PropertyChangeListener) targets.elementAt(i))
            .propertyChange(e);
      }
    }
  }

  public virtual void propertyChange(PropertyChangeEvent e) {
    firePropertyChange(new PropertyChangeEvent(this, e.getPropertyName(),
        e.getOldValue(), e.getNewValue()));
  }
}
