namespace com.jalvovan.client.api.recordlist.events;

using java.util;

/**
 * Gets notification of changing a Record's value.
 */
public interface RecordListValueChangeListener : EventListener {
  /// <summary>
  /// Raised before a record value in the list changes; afterChange follows.
  /// </summary>
  void beforeChange(RecordListValueChangeEvent e);

  void afterChange(RecordListValueChangeEvent e);
}
