namespace com.jalvovan.client.api.recordlist;

using com.jalvovan.client.api.recordlist.events;

using java.beans;

/**
 * This interface is a collection of columns.
 */
public interface IMutableColumns : System.ICloneable, java.lang.Comparable {
  /// <summary>
  /// Adds a column with the given name and value class and returns the new mutable column.
  /// </summary>
  IMutableColumn addColumn(string name, java.lang.Class classType);

  void addColumnsChangeListener(ColumnsChangeListener l);
  void addPropertyChangeListener(PropertyChangeListener l);

  /**
   * Removes all columns.
   */
  void clear();
  object MemberwiseClone();
  int compareTo(object o);
  /// <summary>
  /// Turns column notifications on or off; used to silence events while making internal changes.
  /// </summary>
  void enableMutableColumnsEvents(bool enable);
  IMutableColumn get(int index);
  /// <summary>
  /// Gives the read-only view of these columns.
  /// </summary>
  IColumns getColumns();
  int[] getCloumnIndices(string[] displayNames);
  int indexOf(string columnName);

  /**
   * Removes the column from the collection
   *
   * @param index The index of the column to be removed.
   * @exception VetoException
   *  If the change is rejected by the edited object.
   */
  void removeColumn(int index);
  void removeColumnsChangeListener(ColumnsChangeListener l);
  void removePropertyChangeListener(PropertyChangeListener l);
  int size();
}
