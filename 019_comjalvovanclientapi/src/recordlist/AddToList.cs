namespace com.jalvovan.client.api.recordlist;

/**
 * An object that can be added to a pool.
 */
public interface AddToList
{
  /** Adds a record to the object */
  void add (IMutableRecord record);
}
