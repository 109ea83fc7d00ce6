namespace com.jalvovan.client.api.recordlist.events;

using java.util;

/**
 * Gets notification of actions on insertion and deletion of records
 * in the scope of an instance of IMutableRecordList.
 */
public interface RecordListChangeListener : EventListener {

  /** Notification of adding a new Record */
  void beforeAdd(RecordListChangeEvent e);

  /** Notification that a Record has been added */
  void afterAdd(RecordListChangeEvent e);

  /** Notification of removing a record */
  void beforeRemove(RecordListChangeEvent e);

  /** Notification that a Record has been removed */
  void afterRemove(RecordListChangeEvent e);
}
