using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;

namespace com.jalvovan.client.api.recordlist
{
	/// <serialData>This class has the same serialized representation (true indexes)
	/// as the  class it extends. So there is no <code>readObject</code>
	/// or <code>writeObject</code> method.
	/// <br/><br/></serialData>
	[JavaFlags(32)]
	[JavaInterfaces("1;com/jalvovan/client/api/recordlist/IMutableRecord;")]
	public class MutableRecord : AbstractMutableRecord, IMutableRecord
	{
		/// <summary>
		/// creates empty MutableRecord no one column, no one values and readOnly equals null
		/// </summary>
		public MutableRecord() : this(null)
		{
		}

		/// <summary>
		/// create MutableRecord with new values for current colums
		/// </summary>
		/// <param name="columns"> new columns and its true indexes </param>
		public MutableRecord(IMutableColumns columns) : base()
		{
			// The read-only view is built lazily on first request.
			readOnly = null;
			values = new ArrayList();

			if (columns == null)
			{
				parentColumns = new MutableColumns();
			}
			else
			{
				parentColumns = columns;
			}
		}

		/// <summary>
		/// create new MutableRecord with new columns and values
		/// </summary>
		/// <param name="columns">new columns and its true indexes</param>
		/// <param name="values">values which corresponding to current columns</param>
		public MutableRecord(IMutableColumns columns, java.util.List values) : base()
		{
			readOnly = null;
			if (columns == null)
			{
				parentColumns = new MutableColumns();
			}
			else
			{
				parentColumns = columns;
			}
			// The given list is kept as is, not copied; slot 0 of it is expected to hold the
			// record itself.
			this.values = values;
		}

		/// <summary>
		/// create new MutableRecord with new columns and values
		/// </summary>
		/// <param name="columns">new columns and its true indexes</param>
		/// <param name="values">values which corresponding to current columns</param>
		/// <exception cref="MutableRecordException">in some columns can't assign corresponding value</exception>
		[JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public MutableRecord(IMutableColumns columns, object[] values) : base()
		{
			readOnly = null;
			if (columns == null)
			{
				parentColumns = new MutableColumns();
			}
			else
			{
				parentColumns = columns;
			}

			// One extra slot because slot 0 holds a reference to this record and column values
			// start at slot 1.
			this.values = new ArrayList(values.Length + 1);
			this.values.add(0, this);

			for (int i = 0; i < values.Length; i++)
			{
				// Each value goes through setValue, so the checks there apply and can throw
				// MutableRecordException.
				setValue(i, values[i]);
			}
		}

		public override object MemberwiseClone()
		{
			// The clone gets its own copy of the columns as well as its values.
			return clone((IMutableColumns) parentColumns.MemberwiseClone());
		}

		/// <seealso cref="java.lang.Comparable">
		/// </seealso>
		public virtual int compareTo(IMutableRecord anotherRecord)
		{
			if (anotherRecord == this)
			{
				return 0;
			}

			int result, tmpResult, i;
			object thisValue, anoValue;

			int thisSize = getColumns().size();
			int anoSize = anotherRecord.getColumns().size();

			// Values are compared pairwise up to the shorter column count; a null sorts before any
			// non-null value.
			result = ((thisSize >= anoSize) ? anoSize: thisSize);
			for (i = 0; i < result; i++)
			{
				thisValue = getValue(i);
				anoValue = anotherRecord.getValue(i);
				// Identical references, including two nulls, count as equal and move on to the
				// next column.
				if (thisValue != anoValue)
				{
					if (thisValue == null)
					{
						return - 1;
					}
					if (anoValue == null)
					{
						return 1;
					}

					if (Class.FromType(typeof(Comparable)).isInstance(thisValue))
					{
						tmpResult = Utilities.callCompareTo((Comparable)thisValue, anoValue);
					}
					else
					{
						// Values that are not Comparable are compared by their string form.
						tmpResult = StringImpl.compareTo(ObjectImpl.toString(thisValue), ObjectImpl.toString(anoValue));
					}

					if (tmpResult != 0)
					{
						return tmpResult;
					}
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

		//@overriden, replaced by compareTo (IMutableRecord anotherRecord)
		public virtual int compareTo(object o)
		{
			return compareTo((IMutableRecord) o);
		}

		public virtual IMutableColumns getColumns()
		{
			return parentColumns;
		}

        public override IRecord getRecord()
        {
            return getRecord(this);
        }

		public override object getValue(int index)
		{
			int trueIndex = ((IMutableColumnsManager) parentColumns).getTrueIndexOfColumn(index);
			// Display index is mapped to the true index, then shifted by one past the
			// self-reference in slot 0.
			trueIndex++; // @ values[0] contains the reference onto the our MutableRecord
			// The values list is padded with nulls up to the index, so reading a column never set
			// yields null instead of failing.
			while (trueIndex >= values.size())
			{
				values.add(null);
			}
			return values.get(trueIndex);
		}

        public virtual object getValueByName(string columnName)
        {
            int index = getColumns().indexOf(columnName);
            // An unknown column name gives null, the same as a column whose value is null.
            if (index > -1)
            {
                return getValue(index);
            }
            return null;
        }

	    public override int GetHashCode()
		{
			// The hash follows the values list by identity: the list holds this record in slot 0,
			// so hashing its contents would come back here.
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(values);
		}

		/// <exception cref="MutableRecordException"> is wrapped reason and no error message</exception>
		[JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public virtual void setValueByName(string columnName, object newValue)
		{
			// * @rewritten VJR201 (indices, no string eq. if possible)
			int index = getColumns().indexOf(columnName);
			// Unlike getValueByName, an unknown name throws here rather than being ignored.
			if (index < 0)
			{
				throw new MutableRecordException("Column name doesn't found.");
			}
			else
			{
				setValue(index, newValue);
			}
		}
	}
}
