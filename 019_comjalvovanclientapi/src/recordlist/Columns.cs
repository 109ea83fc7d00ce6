/*
 * Read-only IColumns view over an IMutableColumns parent. Every query delegates to the parent; the
 * constructor enables column events and registers the view as both a columns-change and a
 * property-change listener of the parent. The IMutableColumnsManager methods cast the parent to
 * that interface, so they throw an invalid cast when the parent does not implement it.
 */
namespace com.jalvovan.client.api.recordlist;

/**
 * This class returns an immutable (read-only) view of a source IMutableColumns
 * object bound to it.
 */
public class Columns : AbstractColumns, IColumns, IMutableColumnsManager
{

  public Columns(IMutableColumns mutableColumns) {
    this.columnsEvents = true;
    this.parent = mutableColumns;
    this.parent.addColumnsChangeListener(this);
    this.parent.addPropertyChangeListener(this);
  }

  public override object MemberwiseClone()
  {
    // The clone wraps a clone of the parent, so it views a separate column set.
    return new Columns((IMutableColumns) this.parent.MemberwiseClone());
  }

  public virtual int compareTo(object o)
  {
    // Two views are compared through their parents, so views over parents that compare equal give
    // 0; a non-Columns argument fails the cast.
    return this.parent.compareTo(((Columns) o).getParentColumns());
  }

  public virtual IColumn get(int index)
  {
    // The parent column's own cached Column is returned, so repeated calls return the same object.
    return this.parent.get(index).getColumn();
  }

  public virtual int[] getCloumnIndices(string[] displayNames)
    { return this.parent.getCloumnIndices(displayNames); }

  public virtual int[] getCloumnIndicesByGroup(string group)
    { return ((IMutableColumnsManager) this.parent).getCloumnIndicesByGroup(group); }
  public virtual int getIndexOfColumn(int index)
    { return ((IMutableColumnsManager) this.parent).getIndexOfColumn(index); }
  public virtual int getTrueIndexOfColumn(int index)
    { return ((IMutableColumnsManager) this.parent).getTrueIndexOfColumn(index); }
  public virtual void setTrueIndexOfColumn(int columnIndex, int newIndex)
    { ((IMutableColumnsManager) this.parent).setTrueIndexOfColumn(columnIndex, newIndex); }

  public virtual int size()
  {
    return this.parent.size();
  }

  /**
   * @roseuid 3B70755B0056
   */
  public virtual int indexOf(string columnName)
  {
    return parent.indexOf(columnName);
  }

  private IMutableColumns getParentColumns() {
    return this.parent;
  }
}
