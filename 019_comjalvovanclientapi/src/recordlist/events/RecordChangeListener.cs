namespace com.jalvovan.client.api.recordlist.events;

using java.util;

/**
 * Gets notification of adding/removing cells in the scope of an
 * instance of MutableRecord.
 */
public interface RecordChangeListener : EventListener {
  /// <summary>
  /// Raised after a record's value has changed, following beforeChange.
  /// </summary>
  void afterChange(RecordChangeEvent e);
  void beforeChange(RecordChangeEvent e);
}
