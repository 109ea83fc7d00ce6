/*
 * Static helpers over record lists that treat the text before the first '.' in a column name as a
 * group prefix. Group counting and group naming each scan every column name, collecting distinct
 * prefixes in a HashSet. The overloads for mutable lists reach the plain column collection through
 * getColumns().getColumns(). getRecordListByGroup wraps a list in a new group view on each call.
 */
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.jalvovan.client.api.recordlist
{
    public class RecordListUtils
    {

        public static IRecordList getRecordListByGroup(IRecordList recordList, string group)
        {
            return new GroupRecordList(recordList, group);
        }

        public static IMutableRecordList getRecordListByGroup(IMutableRecordList recordList, string group)
        {
            return new GroupMutableRecordList(recordList, group);
        }
        
        public static bool saveToFile(IRecordList recordList, string fileName)
        {
            throw new UnsupportedOperationException("Method saveToFile() not yet implemented.");
        }
        
        public  static int getGroupCount(IMutableRecordList recordList)
        {
            return getGroupCount(recordList.getColumns().getColumns());
        }
        
        public  static int getGroupCount(IRecordList recordList)
        {
            return getGroupCount(recordList.getColumns());
        }

        public  static string getGroupName(IMutableRecordList recordList, int groupIndex)
        {
            return getGroupName(recordList.getColumns().getColumns(), groupIndex);
        }
        
        public  static string getGroupName(IRecordList recordList, int groupIndex)
        {
            return getGroupName(recordList.getColumns(), groupIndex);
        }
        
        private static int getGroupCount(IColumns columns)
        {
            // Example: columns "a.x", "a.y", "b.z" and "c" give prefixes a and b, so the count is
            // 2. A name without a dot, like "c", belongs to no group.
            int colsNum = columns.size(); 
            HashSet prefixSet = new HashSet(colsNum);
            string tmp;
            for (int i=0; i < colsNum; i++) 
            {
                 tmp = columns.get(i).getName();
                 // Only the first dot counts, so "a.b.c" has prefix "a". A name starting with '.'
                 // yields an empty prefix, which is counted as a group.
                 int n = StringImpl.indexOf(tmp, ".");
                 if( n > -1)
                 {
                     string prefix = StringImpl.substring(tmp, 0, n);
                     if (!prefixSet.contains(prefix))
                         prefixSet.add(prefix);
                 }
            }           
            return prefixSet.size();
        }
        
        private static string getGroupName(IColumns columns, int index)
        {
            int colsNum = columns.size(); 
            HashSet prefixSet = new HashSet(colsNum);
            string tmp;
            int n, j=0;
            for (int i=0; i < colsNum; i++) 
            {
                 tmp = columns.get(i).getName();
                 n = StringImpl.indexOf(tmp, ".");
                 if( n > -1)
                 {
                     string prefix = StringImpl.substring(tmp, 0, n);
                     if (!prefixSet.contains(prefix))
                     {
                         prefixSet.add(prefix);
                         // The index counts distinct prefixes in order of first appearance. With
                         // the example above, 0 gives "a", 1 gives "b", and 2 or a negative index
                         // gives null. Each call rescans from the start, so walking all groups
                         // costs one full scan per group.
                         if (j == index)
                             return prefix;
                         j++;
                     }
                 }
            }
            return null;
        }
    }
}
