using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Sorts arrays with a comparator, ascending or descending.
	/// </summary>
	public class CATSortServices
	{
		/// <summary>
		/// Compares strings (ToString of other objects), ignoring the letter case or not; null
		/// comes first.
		/// </summary>
		public static java.util.Comparator getStringComparator(bool iIgnoreCase)
		{
			return new StringComparator(iIgnoreCase);
		}

		public static void sort(System.Object[] ioArray, java.util.Comparator iComparator, bool iAscending)
		{
			if (ioArray == null)
				return;
			System.Object[] sorted = (System.Object[]) ioArray.Clone();
			System.Array.Sort(sorted, (a, b) => iAscending ? iComparator.compare(a, b) : iComparator.compare(b, a));
			System.Array.Copy(sorted, ioArray, sorted.Length);
		}

		private class StringComparator : java.util.Comparator
		{
			private bool _ignoreCase;

			public StringComparator(bool iIgnoreCase)
			{
				_ignoreCase = iIgnoreCase;
			}

			public virtual int compare(System.Object a, System.Object b)
			{
				if (a == null || b == null)
					return (a == null ? 0 : 1) - (b == null ? 0 : 1);
				return _ignoreCase ? System.String.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase) : System.String.CompareOrdinal(a.ToString(), b.ToString());
			}
		}
	}
}
