namespace com.jalvovan.client.api.recordlist;

using com.jalvovan.client.api.recordlist.events;

using java.beans;

/**
 * This class returns an immutable (read-only) view of a source IMutableColumns
 * object bound to it.
 */
public interface IColumns : System.ICloneable, java.lang.Comparable {
  void addColumnsChangeListener(ColumnsChangeListener l);
  void addPropertyChangeListener(PropertyChangeListener l);
  object MemberwiseClone();
  int compareTo(object o);
  /// <summary>
  /// Turns columns add and remove notifications on or off.
  /// </summary>
  void enableColumnsEvents(bool enable);
  IColumn get(int index);
  /// <summary>
  /// Looks up indices by display name, not by internal name.
  /// </summary>
  int[] getCloumnIndices(string[] displayNames);
  int indexOf(string columnName);
  void removeColumnsChangeListener(ColumnsChangeListener l);
  void removePropertyChangeListener(PropertyChangeListener l);
  int size();
}
