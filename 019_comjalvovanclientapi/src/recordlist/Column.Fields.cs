using java.util;

namespace com.jalvovan.client.api.recordlist;

/// <summary>
/// The state of a read-only column.
/// </summary>
public partial class Column {
  private IMutableColumn mutableColumn;
  [System.NonSerialized]
  private Vector propertyChangeListeners;
}
