/*
 * Comparator whose arguments are java.lang.Integer positions into a copy of the list's records,
 * taken at construction through getFilteredIterator(null, true). Callers sort those positions, not
 * the records themselves. compare walks the chosen columns in order and stops at the first one
 * whose values differ, multiplying that result by the column's direction.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;

namespace com.jalvovan.client.api.recordlist
{
    [JavaInterfaces("1;java/util/Comparator;")]
    public class SortComparator : java.util.Comparator
    {
        private int[] indexes;
        private java.util.List records;
        private sbyte[] sortDirections;
        private IMutableColumns columns;
        public const sbyte ASCENDING = 1;
        public const sbyte DESCENDING = -1;
        
        public SortComparator(IMutableRecordList recordList, int[] indexes, sbyte[] sortDirections)
        {
            this.indexes = indexes;
            // The records are copied once, so changes to the list after construction are not seen
            // by compare.
            records = new java.util.ArrayList(recordList.size());
            int i = 0;
            Iterator iterator = recordList.getFilteredIterator(null, true);
            while (iterator.hasNext())
            {
                records.add(i++, iterator.next());
            }
            columns =  recordList.getColumns();
            // Example: indexes of length 3 with directions {-1} become {-1, -1, -1}. The last
            // given direction repeats; an empty array gives all ascending; a longer array is cut
            // to the index count.
            if (sortDirections.Length == indexes.Length)
            {
                this.sortDirections = sortDirections;
            }
            else
            {
                this.sortDirections = new sbyte[indexes.Length];
                sbyte sortDirection = ASCENDING;
                int length = sortDirections.Length;
                for (i = 0; i < indexes.Length; i++)
                {
                    if (i < length) sortDirection = sortDirections[i];
                    this.sortDirections[i] = sortDirection;
                }
            }
        }

        
        public virtual int compare(object o1, object o2)
        {
            int comp = 0;
            // Both arguments must be Integer positions within the copied records, or the cast or
            // get fails.
            java.lang.Integer firstIndex = (java.lang.Integer) o1, secondIndex = (java.lang.Integer) o2;
            IMutableRecord mRecord1 = (IMutableRecord) records.get(firstIndex.intValue());
            IMutableRecord mRecord2 = (IMutableRecord) records.get(secondIndex.intValue());
            // The column set must be an IMutableColumnsManager; it maps each sort index to a true
            // column index before values are read.
            IMutableColumnsManager colMngr = (IMutableColumnsManager) columns;
            for (int i = 0; i < indexes.Length; i++)
            {
                if (mRecord1 == null)
                {
                    // A null first record sorts after a non-null second one, and two nulls are
                    // equal.
                    comp =  (mRecord2 == null) ? 0 : 1;
                    break;
                }
                object tmp = mRecord1.getValue(colMngr.getTrueIndexOfColumn(indexes[i]));
                if (tmp is Comparable)
                {
                    comp = ((Comparable) tmp).compareTo(mRecord2.getValue(colMngr.getTrueIndexOfColumn(indexes[i])));
                }
                else
                {
                    // Values that are not Comparable are compared as strings, and the second value
                    // is converted to a string.
                    comp = StringImpl.compareTo(Convert.ToString(tmp), Convert.ToString(mRecord2.getValue(colMngr.getTrueIndexOfColumn(indexes[i]))));
                }
                if (comp != 0)
                {
                    // Example: compareTo returning 3 on a DESCENDING column becomes -3. Later
                    // columns are consulted only when earlier ones tie.
                    comp = comp * sortDirections[i];
                    break;
                }
            }
            return comp;
        }

        public override bool Equals(object obj)
        {
            // Defers to object identity.
            return base.Equals(obj);
        }
 
    }
}
