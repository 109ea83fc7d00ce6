namespace com.jalvovan.client.api.recordlist;

using java.beans;

/**
 * Description of a mutable column's data. <br>
 * The type of a column can be String, Number or Date.
 */
public interface IMutableColumn : System.ICloneable, java.lang.Comparable {
/// <summary>
/// Property names carried in the PropertyChangeEvent when the display name or the name changes.
/// </summary>
public const string IMUTABLECOLUMN_DISPLAYNAME_PROPERTY = "Display Name";

  public const string IMUTABLECOLUMN_NAME_PROPERTY = "Name";
  void addPropertyChangeListener(PropertyChangeListener l);
  object MemberwiseClone();
  int compareTo(object o);
  string getDisplayName();
  /// <summary>
  /// Gives the read-only view of this column.
  /// </summary>
  IColumn getColumn();
  string getName();
  java.lang.Class getType();
  void removePropertyChangeListener(PropertyChangeListener l);
  void setDisplayName(string displayName);
  void setName(string name);
}
