namespace com.jalvovan.client.api.recordlist;

using java.beans;

/**
 * Read-only description of the a mutable column's data. <br>
 * The type of a column can be String, Number or Date.
 */
public interface IColumn : System.ICloneable, java.lang.Comparable {
  /// <summary>
  /// Read-only counterpart of IMutableColumn; a view reports the mutable column's values.
  /// </summary>
  void addPropertyChangeListener(PropertyChangeListener l);
  object MemberwiseClone();
  int compareTo(object o);
  string getDisplayName();
  string getName();
  java.lang.Class getType();
  void removePropertyChangeListener(PropertyChangeListener l);
}
