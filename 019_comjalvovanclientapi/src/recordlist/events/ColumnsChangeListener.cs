namespace com.jalvovan.client.api.recordlist.events;

using java.util;

/**
 * Gets notification of actions on insertion and deletion of columns
 * in the scope of an instance of IMutableColumns.
 */
public interface ColumnsChangeListener : EventListener {

  /** Notification of adding a new column */
  void beforeAdd(ColumnsChangeEvent e);

  /** Notification that a column has been added */
  void afterAdd(ColumnsChangeEvent e);

  /** Notification of removing a column */
  void beforeRemove(ColumnsChangeEvent e);

  /** Notification that a column has been removed */
  void afterRemove(ColumnsChangeEvent e);
}
