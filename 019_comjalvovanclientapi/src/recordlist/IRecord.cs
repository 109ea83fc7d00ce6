namespace com.jalvovan.client.api.recordlist;

using com.jalvovan.client.api.recordlist.events;

/**
 * A flat record object containing many values, each corresponding to a column.
 * This record represents a row in a tabular structure.
 */
public interface IRecord : System.ICloneable, java.lang.Comparable {
  void addRecordChangeListener(RecordChangeListener l);
  object MemberwiseClone();
  int compareTo(object o);
  void enableRecordEvents(bool enable);
  /// <summary>
  /// Columns come back as a read-only IColumns view.
  /// </summary>
  IColumns getColumns();
  object getValue(int index);
  bool getValueAsBoolean(int index);
  sbyte getValueAsByte(int index);
  double getValueAsDouble(int index);
  float getValueAsFloat(int index);
  int getValueAsInt(int index);
  long getValueAsLong(int index);
  short getValueAsShort(int index);
  /// <summary>
  /// Looks the value up through the column name instead of position.
  /// </summary>
  object getValueByName(string columnName);
  void removeRecordChangeListener(RecordChangeListener l);
}
