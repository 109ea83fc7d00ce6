/*
 * Editable list of records sharing one IMutableColumns set, with listeners for added or removed
 * records and for value changes, and a read-only counterpart from getRecordList. Records are read
 * through iterators: plain, filtered by an ICondition, or sorted by a Comparator, each taking a
 * synchronize flag.
 */
namespace com.jalvovan.client.api.recordlist;

using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.api.util;
using java.util;

public interface IMutableRecordList : System.ICloneable, java.lang.Comparable {

  void addRecordListValueChangeListener(RecordListValueChangeListener l);

  /**
   * Adds the Object once.
   * @exception VetoException
   *  If the change is rejected by the edited object.
   */
  IMutableRecord addRecord();
  void addRecordListChangeListener(RecordListChangeListener l);

  /** Removes all records. */
  void clear();
  object MemberwiseClone();
  int compareTo(object o);
  void enableMutableRecordListEvents(bool enable);
  IMutableColumns getColumns();
  IRecordListIterator getFilteredIterator(ICondition condition, bool synchronize);
  IRecordListIterator getIterator(bool synchronize);
  /// <summary>
  /// iterator() gives the plain java.util.Iterator form, without the find methods of
  /// IRecordListIterator.
  /// </summary>
  java.util.Iterator iterator();
  IRecordList getRecordList();
  IRecordListIterator getSortedIterator(Comparator comparator, bool synchronize);
  void removeRecordListValueChangeListener(RecordListValueChangeListener l);
  void removeRecordListChangeListener(RecordListChangeListener l);
  int size();
}
