namespace com.jalvovan.client.api.recordlist;

/**
 * This helper interface allows enhanced access to ColumnsManager fields
 * from the 3rd party project.
 */
public interface IMutableColumnsManager
{
  /**
  * Returns an array of indices of the group objects (columns) in the collection.
  */
  int[] getCloumnIndicesByGroup(string group);

  /**
  * @param index An original index of the column.
  * @return Column index without hidden columns.
 */
  int getIndexOfColumn(int index);

  /**
  * @param index An original index of the column.
  * @return The index from the root mutable columns.
 */
  int getTrueIndexOfColumn(int index);

  /**
  * Sets a real index of a column. Changes a column with an index 'index' to 'newIndex'.
  * ReplicaColumn with a 'newIndex' moves to the end of all replica columns
  */
  void setTrueIndexOfColumn(int columnIndex, int newIndex);
}
