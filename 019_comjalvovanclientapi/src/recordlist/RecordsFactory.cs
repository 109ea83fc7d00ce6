/*
 * Lazily created singleton that makes standalone mutable records. Each record comes from a
 * brand-new record list, built with the given columns or with defaults, into which one record is
 * added.
 */
using com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist
{
    public sealed class RecordsFactory
    {
        private static RecordsFactory recordsFactory = null;

        private RecordsFactory() { }

        public IMutableRecord createMutableRecord()
        {
            return createMutableRecord(null);
        }
        
        public IMutableRecord createMutableRecord(IMutableColumns columns)
        {
            IMutableRecordList recordList = null;
            // Null columns select the list's no-argument constructor.
            if (columns == null)
            {
                recordList = new MutableRecordList();
            }
            else
            {
                recordList = new MutableRecordList(columns);
            }
            // The new list is not kept by the factory; the returned record is the only result.
            return recordList.addRecord();
        }

        public static RecordsFactory getInstance()
        {
            // The instance is created on the first call and reused afterwards.
            if (recordsFactory == null)
                recordsFactory = new RecordsFactory();
            return recordsFactory;
        }
    }
}
