/*
 * Event carrying the changed record, an index and a stop flag that stop() sets permanently.
 * AbstractRecordList's replay after re-enabling events uses a null record with index -1. Its
 * fireBeforeChange never checks this flag.
 */
using java.util;
using com.ms.vjsharp.cor;


namespace com.jalvovan.client.api.recordlist.events
{
    public class RecordListValueChangeEvent : EventObject
    {
        private object recordChanged;
        private int index;
        private bool stopped;

        public virtual void stop()
        {
            stopped = true;
        }

        public virtual bool isStopped()
        {
            return stopped;
        }

        public RecordListValueChangeEvent(object source, object recordChanged, int index)
            : base(source)
        {
            stopped = false;
            this.recordChanged = recordChanged;
            // A value of -1 comes from AbstractRecordList's summary event and points to no
            // specific position.
            this.index = index;
        }

        public virtual object getRecordChanged()
        {
            return  recordChanged;
        }
        
        public virtual int getIndex()
        {
            return  index;
        }
    }
}
