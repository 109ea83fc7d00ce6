/*
 * Read-only side of a record list: the same listeners, iterators and size as IMutableRecordList,
 * but columns come as IColumns and there is no addRecord or clear, so holders can read and observe
 * records without adding or removing them.
 */
namespace com.jalvovan.client.api.recordlist;

using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.api.util;

using java.util;

/**
 * Collection of Objects of a certain Type. Each object is a flat record.
 */
public interface IRecordList : System.ICloneable, java.lang.Comparable {

  void addRecordListChangeListener(RecordListChangeListener l);
  void addRecordListValueChangeListener(RecordListValueChangeListener l);
  object MemberwiseClone();
  int compareTo(object o);
  void enableRecordListEvents(bool enable);
  IColumns getColumns();
  IRecordListIterator getFilteredIterator(ICondition condition, bool synchronize);
  IRecordListIterator getIterator(bool synchronize);
  java.util.Iterator iterator();
  IRecordListIterator getSortedIterator(Comparator comparator, bool synchronize);
  void removeRecordListChangeListener(RecordListChangeListener l);
  void removeRecordListValueChangeListener(RecordListValueChangeListener l);
  int size();
}
