/*
 * Gives a read-only view of one mutable record: values, values by name and columns are read
 * through from the parent record, so changes to the parent show in the view at once. The view
 * registers itself as a change listener on the parent when built. Comparison orders records value
 * by value, column by column.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;
using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary>Implements read-only Record </summary>
	[JavaFlags(32)]
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IRecord;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	public class Record : AbstractRecord, IRecord, RecordChangeListener
	{
		public Record(IMutableRecord mutableRecord) : base()
		{
			parent = mutableRecord;
			// *@*VJR170 Added
			parent.addRecordChangeListener(this);
		}

		/// <summary>
		/// return a new read_only version! of the already created
		/// this is strictly read_only
		/// </summary>
		public override object MemberwiseClone()
		{
			// Wraps a copy of the parent record, not the parent itself.
			IMutableRecord record = (IMutableRecord) parent.MemberwiseClone();
			return new Record(record);
		}

		/// <seealso cref="java.lang.Comparable">
		/// </seealso>
		public virtual int compareTo(object o)
		{
			// Compares over the shorter column count: the same object or two nulls count as equal,
			// a null sorts first, Comparable values use their own comparison and others compare by
			// string form. If all match, fewer columns sort first.
			if (o == this)
			{
				return 0;
			}

			int tmpResult, i, resultSize;
			object thisValue, anoValue;
			IRecord anotherRecord;

			anotherRecord = (IRecord) o;
			int thisSize = getColumns().size();
			int anoSize = anotherRecord.getColumns().size();

			resultSize = ((thisSize >= anoSize) ? anoSize : thisSize);
			for (i = 0; i < resultSize; i++)
			{
				thisValue = getValue(i);
				anoValue = anotherRecord.getValue(i);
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

		/// <seealso cref="com.jalvovan.client.api.recordlist.Record.getValue()">
		/// </seealso>
		public virtual IColumns getColumns()
		{
			// Returns the read-only form of the parent's columns.
			return parent.getColumns().getColumns();
		}

		public override object getValue(int index)
		{
			return parent.getValue(index);
		}

        public virtual object getValueByName(string columnName)
        {
            return parent.getValueByName(columnName);
        }

		/// <summary>
		/// @return parent record
		///
		/// @since VJ#v201fp3p9
		/// </summary>
		private IMutableRecord getParent()
		{
			return parent;
		}
	}
}
