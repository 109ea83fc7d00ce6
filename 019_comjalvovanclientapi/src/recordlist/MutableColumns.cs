using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;
using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.exceptions;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// This implementation of the interface <code>IMutableColumns</code> allows
	/// controlling changes in the columns via interface <code>ColumnsChangeListener</code>.
	/// </summary>
	[JavaInterfaces("1;com/jalvovan/client/api/recordlist/IMutableColumns;")]
	public class MutableColumns : AbstractMutableColumns, IMutableColumns
	{
		public MutableColumns() : base()
		{
			columns = new ArrayList();
		}

		public MutableColumns(int initCapacity) : base(initCapacity)
		{
			columns = new ArrayList();
		}

		/// <summary>
		/// <code>addColumn</code> creates a new IMutableColumn and adds it
		/// to the end of the columns list.
		/// </summary>
		///
		/// <param name="name">the name of new column</param>
		/// <param name="classType">class of column type</param>
		///
		/// <returns>the new column</returns>
		///
		/// <exception cref="MutableColumnsException">when <code>name</code> parameter
		/// isn't unique columns name</exception>
		/// <exception cref="VetoException">when veto a column changes</exception>
		[JavaThrownExceptions("2;com/jalvovan/client/api/recordlist/MutableColumnsException;com/jalvovan/client/exceptions/VetoException;")]
		public virtual IMutableColumn addColumn(string name, java.lang.Class classType)
		{
			// Column names must be unique; a name already present is refused before any column is
			// built or any event is fired.
			if (indexOf(name) > - 1)
			{
				throw new MutableColumnsException("Name property must be unique.");
			}

			// *@*VJR201 Replaced
            IMutableColumn column = new MutableColumn(name, classType);

			// *@*VJR105 Replaced
            ColumnsChangeEvent e = new ColumnsChangeEvent(this, column);

			// The veto is asked only while events are enabled, and before the column is stored, so
			// a vetoed add leaves the list unchanged.
			if (enableEventsMode && !fireBeforeAdd(e))
			{
				throw new VetoException("Failed to add column.");
			}

			if (columns.add(column))
			{
				// The manager entry is registered with the index the column just took at the end
				// of the list.
				addColumnToManager(columns.size() - 1);
				// The list listens to the column's own property changes so it can react to renames
				// and similar edits.
				column.addPropertyChangeListener(this);

				if (enableEventsMode)
				{
					fireAfterAdd(e);
				}
				else
				{
					// With events held back, only a flag is set so the change can be reported
					// later in one go.
					wasColumnAdded = true;
				}

				return column;
			}

			return null;
		}

		public override IMutableColumn get(int index)
		{
			// *@*VJR004 genCastAllocations
			return (IMutableColumn) columns.get(index);
		}

		public override IColumns getColumns()
		{
			return getColumns(this);
		}

		/// <summary>Returns the column indices, corresponding to provided names.</summary>
		/// <param name="displayNames">array of names</param>
		/// <returns>array of indices in IMutableColumns corresponding the names from displayNames.</returns>
		public virtual int[] getCloumnIndices(string[] displayNames)
		{
			int count = 0;
			int columnCount = this.size();
			int namesCount = displayNames.Length;
		    int[] indices = new int[namesCount];

			// Columns are walked in display order and mapped to true indices, so the result
			// follows column order rather than the order of displayNames.
			for (int i = 0; i < columnCount; i++)
			{
				// Stops early once every requested name has been matched.
				if (count >= namesCount)
				{
					break;
				}

				int trueIndex = getTrueIndexOfColumn(i);
				string colName = get(trueIndex).getDisplayName();
				for (int j = 0; j < namesCount; j++)
				{
					if (colName.Equals(displayNames[j])) {
						indices[count++] = trueIndex;
						break;
					}
				}
			}

			// Names with no matching column leave the result shorter; for example three names with
			// one unknown give an array of two indices.
			if (count == namesCount)
			{
				return indices;
			}
			else
			{
                int[] shortIndices = new int[count];
				for (int i = 0; i < count; i++)
				{
					shortIndices[i] = indices[i];
				}
				return shortIndices;
			}
		}

		/// <summary>
		/// Returns the number of columns in this list of columns.
		/// </summary>
		///
		/// <returns>the number of columns in this list of columns</returns>
		public override int size()
		{
			return columns.size();
		}

		/// <summary>
		/// <code>indexOf</code> finds index of a column by its name.
		/// </summary>
		///
		/// <param name="columnName">column name</param>
		///
		/// <returns>index of a column</returns>
		public virtual int indexOf(string columnName)
		{
			for (int i = 0; i < columns.size(); i++)
			{
				// Names are compared exactly and case-sensitively; returns -1 when no column
				// matches.
				if (((IMutableColumn) columns.get(i)).getName().Equals(columnName))
				{
					// *@*VJR010 IGNORED [size() <= Integer.MAX_VALUE]
					return i;
				}
			}

			return - 1;
		}

		public virtual void clear()
		{
			columns.clear();
		}

		public override object MemberwiseClone()
		{
			// The copy gets cloned columns, so changes to the copy do not reach the columns of
			// this list.
			MutableColumns columns = new MutableColumns();
			for (int i = 0; i < this.size(); i++)
			{
				columns.addColumn((IMutableColumn) get(i).MemberwiseClone(), i);
			}
			return columns;
		}

		/// <seealso cref="java.lang.Comparable">
		/// </seealso>
		public virtual int compareTo(IMutableColumns anotherColumns)
		{
			if (anotherColumns == this)
			{
				return 0;
			}

			int tmpResult, i, result;
			int thisSize = this.size();
			int anoSize = anotherColumns.size();

			// Columns are compared pairwise up to the shorter length; on a tie the shorter list
			// sorts first.
			result = ((thisSize >= anoSize) ? anoSize : thisSize);
			for (i = 0; i < result; i++)
			{
				tmpResult = get(i).compareTo(anotherColumns.get(i));
				if (tmpResult != 0)
				{
					return tmpResult;
				}
			}

			if (thisSize < anoSize)
			{
				return - 1;
			}
			if (thisSize == anoSize)
			{
				return 0;
			}
			return 1;
		}

		//overriden, replaced by compareTo (IMutableColumns anotherColumns)
		public virtual int compareTo(object o)
		{
			return compareTo((IMutableColumns) o);
		}

		/// <summary>
		/// Removes the column at a specified index.
		/// </summary>
		/// <exception cref="VetoException">if veto column remove</exception>
		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void removeColumn(int index)
		{
			// @replaced / @here
			IMutableColumn removedColumn = (IMutableColumn) columns.get(index);

			// notify about column removing
			// @ here
			ColumnsChangeEvent e = new ColumnsChangeEvent(this, removedColumn);
			// The veto is asked before the column is taken out of the list, so a vetoed remove
			// leaves the list unchanged.
			if (enableEventsMode && !fireBeforeRemove(e))
			{
				throw new VetoException("Failed to remove column.");
			}
			columns.remove(index);

			if (removedColumn != null)
			{
				// Removes the manager entry at the same index the column had.
				removeColumnFromManager(index);
				removedColumn.removePropertyChangeListener(this);

				if (enableEventsMode)
				{
					fireAfterRemove(e);
				}
				else
				{
					wasColumnRemoved = true;
				}
			}
			return;
		}

		/// <summary>
		/// Bypasses the uniqueness check and all events; used only when copying columns that are
		/// already distinct.
		/// </summary>
		private bool addColumn(IMutableColumn column, int index)
		{
			addColumnToManager(index);
			column.addPropertyChangeListener(this);
			bool result = columns.add(column);
			return result;
		}
	}
}
