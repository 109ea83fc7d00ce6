/*
 * Group view over the mutable columns held in the columns field, tied to the collection in
 * sourceColumns. Reads such as get, size and indexOf delegate to columns, while add, clear and
 * removeColumn throw UnsupportedOperationException. As a ColumnsChangeListener it acts only in
 * afterRemove: when a column carrying the group prefix leaves the source, the matching unprefixed
 * column is dropped from the group.
 */
namespace com.jalvovan.client.api.recordlist;

using System;

/**
 * This class supports "group" contol structure for mutable columns, given by the parent parameter.
 * Changing a group mutable column or removing it should affect the parent mutable column object.
 */
public partial class GroupMutableColumns : AbstractMutableColumns,
  IMutableColumns, com.jalvovan.client.api.recordlist.events.ColumnsChangeListener
{

  // Not supported methods
  public virtual IMutableColumn addColumn(string name, java.lang.Class classType) {
    throw new java.lang.UnsupportedOperationException
        ("Cann't make 'add' operation on \"Groupped\" object.");
  }

  public virtual void clear() {
    throw new java.lang.UnsupportedOperationException
        ("Cann't make 'clear' operation on \"Groupped\" object.");
  }

  public override object MemberwiseClone()
  {
    // Returns a clone of the inner columns, not a GroupMutableColumns, so the copy has no group
    // behaviour.
    return this.columns.MemberwiseClone();
  }

  //  Protected methods

  protected virtual IMutableColumns getGroupedColumns() {
    return this.columns;
  }

  public virtual int compareTo(object o)
  {
    // Another group is unwrapped to its inner columns, so both sides compare the same kind of
    // object.
    if(java.lang.Class.FromType(typeof(GroupMutableColumns)).isInstance(o)) {
      return this.columns.compareTo(((GroupMutableColumns) o).getGroupedColumns());
    }
    return this.columns.compareTo(o);
  }

  public override IMutableColumn get(int index)
  {
    return this.columns.get(index);
  }

  public virtual int[] getCloumnIndices(string[] displayNames)
    { return this.columns.getCloumnIndices(displayNames); }

  public override IColumns getColumns() {
    // The read-only view is built by the base class around this group itself, not around the inner
    // columns.
    return base.getColumns(this);
  }

  public virtual int indexOf(string columnName)
  {
    return columns.indexOf(columnName);
  }

  public virtual void removeColumn(int index) {
    throw new java.lang.UnsupportedOperationException
        ("Cann't make 'remove' operation on \"Groupped\" object.");
  }

  public override int size()
  {
    return this.columns.size();
  }

  public virtual void afterRemove(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
  {
    columns.enableMutableColumnsEvents(false);
    // Only removals from the bound source collection count; removals reported by any other
    // collection are ignored.
    if (((IMutableColumns) e.getSource()).compareTo(this.sourceColumns) == 0) {
      IMutableColumn src = (IMutableColumn) e.getColumnChanged();
      // Example: with group "addr.", removing "addr.city" from the source strips the prefix and
      // removes "city" here; removing "name", which lacks the prefix, leaves the group unchanged.
      if(src.getName().StartsWith(group, StringComparison.Ordinal))
        columns.removeColumn(columns.indexOf(
            src.getName().Substring(this.group.Length)));
    }
    columns.enableMutableColumnsEvents(true);
  }

  /// <summary>
  /// Additions to the source are not mirrored into the group.
  /// </summary>
  public virtual void beforeAdd(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e) {
  }

  public virtual void beforeRemove(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e) {
  }
}
