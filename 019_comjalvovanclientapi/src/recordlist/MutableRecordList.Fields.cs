using com.ms.vjsharp.cor;
using java.util;
using com.jalvovan.client.api.util;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// The state of the record list and of its iterators. Each element of records is the values
	/// list of one record (slot 0 holds the record).
	/// </summary>
	public partial class MutableRecordList
	{
		private partial class RecordListIterator
		{
			private java.util.List list;
			private java.util.ListIterator iterator;
			private object lastReturned;
			private bool synchronize;
		}

		private partial class SortIterator
		{
			private java.util.List siRecords;
			private java.util.Comparator comparator;
		}

		private partial class FilteredIterator
		{
			private java.util.List siRecords;
			private ICondition condition;
		}

		private java.util.List records;
		private java.util.List synchronizedIterators;
		private IRecordList readOnly;
		private bool enableEventsMode;
		private bool wasRecordChanged;
		private bool wasRecordValueChanged;
		private IMutableColumns columns;
		[System.NonSerialized]
		private Vector recordListChangeListeners;
		[System.NonSerialized]
		private Vector recordListValueChangeListeners;

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// A new list over a copy of the given list's columns, holding a copy of each of its
		/// records.
		/// </summary>
		[JavaFlags(4)]
		internal static IMutableRecordList super_clone(IMutableRecordList list)
		{
			IMutableColumns columns = (IMutableColumns) list.getColumns().MemberwiseClone();
			MutableRecordList copy = new MutableRecordList(columns);
			for (java.util.Iterator itor = list.getIterator(false); itor.hasNext();)
			{
				IMutableRecord record = (IMutableRecord) itor.next();
				IMutableRecord newRecord = copy.addRecord();
				for (int i = 0; i < columns.size(); i++)
				{
					newRecord.setValue(i, record.getValue(i));
				}
			}
			return copy;
		}
	}
}
