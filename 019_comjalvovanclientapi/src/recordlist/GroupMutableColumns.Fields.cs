namespace com.jalvovan.client.api.recordlist;

using System;
using com.jalvovan.client.api.recordlist.events;

/// <summary>
/// The columns of one group: a copy of each source column whose name starts with the group
/// prefix, named without it. The manager maps a group index to the source index of the column
/// of the same name (getIndexOfColumn) and back (getTrueIndexOfColumn, -1 outside the group).
/// </summary>
public partial class GroupMutableColumns
{
  private IMutableColumns columns;
  private IMutableColumns sourceColumns;
  private IColumns source;
  private string group;

  public GroupMutableColumns(IMutableColumns sourceColumns, string group)
    : this(sourceColumns.getColumns(), group)
  {
    this.sourceColumns = sourceColumns;
    this.sourceColumns.addColumnsChangeListener(this);
  }

  public GroupMutableColumns(IColumns source, string group)
  {
    this.source = source;
    this.group = group;
    this.columns = new MutableColumns();
    for (int i = 0; i < source.size(); i++)
      addToGroup(source.get(i).getName(), source.get(i).getDisplayName(), source.get(i).getType());
  }

  private void addToGroup(string name, string displayName, java.lang.Class type)
  {
    if (name.StartsWith(group, StringComparison.Ordinal))
      columns.addColumn(name.Substring(group.Length), type).setDisplayName(displayName);
  }

  public virtual void afterAdd(ColumnsChangeEvent e)
  {
    object c = e.getColumnChanged();
    columns.enableMutableColumnsEvents(false);
    if (c is IMutableColumn)
      addToGroup(((IMutableColumn) c).getName(), ((IMutableColumn) c).getDisplayName(), ((IMutableColumn) c).getType());
    else if (c is IColumn)
      addToGroup(((IColumn) c).getName(), ((IColumn) c).getDisplayName(), ((IColumn) c).getType());
    columns.enableMutableColumnsEvents(true);
  }

  public override int getIndexOfColumn(int index)
  {
    if (index < 0 || index >= columns.size())
      return -1;
    return source.indexOf(group + columns.get(index).getName());
  }

  public override int getTrueIndexOfColumn(int index)
  {
    if (index < 0 || index >= source.size())
      return -1;
    string name = source.get(index).getName();
    if (!name.StartsWith(group, StringComparison.Ordinal))
      return -1;
    return columns.indexOf(name.Substring(group.Length));
  }
}
