using java.util;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// The state of a mutable column.
	/// </summary>
	public partial class MutableColumn
	{
		private string name;
		private string displayName;
		private java.lang.Class type;
		private IColumn column;
		[System.NonSerialized]
		private Vector propertyChangeListeners;

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
