/*
 * Holds the group list view's state, with a shallow MemberwiseClone for ICloneable and a static
 * deep-copy helper.
 */
using com.ms.vjsharp.cor;
using java.util;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// The state of the group view of a mutable record list.
	/// </summary>
	public partial class GroupMutableRecordList
	{
		private IRecordList readOnly;
		private java.util.Hashtable wrs;
		private string group;
		private bool enableEventsMode;
		private bool wasRecordChanged;
		private bool wasRecordValueChanged;
		private IMutableRecordList source;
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
		/// Delegates to MutableRecordList.super_clone, which builds a new list over copied columns
		/// and fills one new record per source record, value by value.
		/// </summary>
		private static IMutableRecordList super_clone(IMutableRecordList list)
		{
			return MutableRecordList.super_clone(list);
		}
	}
}
