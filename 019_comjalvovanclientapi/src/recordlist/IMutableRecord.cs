namespace com.jalvovan.client.api.recordlist;

using com.jalvovan.client.api.recordlist.events;

/**
 * Single MutableRecord object. Implements one line of the MutableRecordList.
 */
public interface IMutableRecord : System.ICloneable, java.lang.Comparable {
  void addRecordChangeListener(RecordChangeListener l);

  /**
   * Removes all cells in the MutableRecord.
   */
  void clear();
  object MemberwiseClone();

  /**
   * Make copy of current MutableRecord alongside Columns given
   * All mathich values are coping, otherwise the value should be null
   * All negative matches are ignored
   */
  object clone(IMutableColumns columns);
  int compareTo(object o);
  void enableMutableRecordEvents(bool enable);
  IMutableColumns getColumns();
  /// <summary>
  /// Gives the read-only view of this record.
  /// </summary>
  IRecord getRecord();
  /// <summary>
  /// Values are addressed by column position; the typed accessors read the same cell as the given
  /// primitive type.
  /// </summary>
  object getValue(int index);
  bool getValueAsBoolean(int index);
  sbyte getValueAsByte(int index);
  double getValueAsDouble(int index);
  float getValueAsFloat(int index);
  int getValueAsInt(int index);
  long getValueAsLong(int index);
  short getValueAsShort(int index);
  object getValueByName(string columnName);
  void removeRecordChangeListener(RecordChangeListener l);
  /// <summary>
  /// Setting a value may notify RecordChangeListener before and after the change.
  /// </summary>
  void setValue(int index, object newValue);
  void setValueAsBoolean(int index, bool newValue);
  void setValueAsByte(int index, sbyte newValue);
  void setValueAsDouble(int index, double newValue);
  void setValueAsFloat(int index, float newValue);
  void setValueAsInt(int index, int newValue);
  void setValueAsLong(int index, long newValue);
  void setValueAsShort(int index, short newValue);
  void setValueByName(string columnName, object newValue);
}
