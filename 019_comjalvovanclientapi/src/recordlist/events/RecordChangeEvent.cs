/*
 * Event carrying an integer index and a stop flag. The flag starts false, and once stop() sets it
 * nothing clears it.
 */
using java.util;
using com.ms.vjsharp.cor;


namespace com.jalvovan.client.api.recordlist.events
{
    public class RecordChangeEvent : EventObject
    {
        private int index;
        private bool stopped;

        public virtual void stop()
        {
            // One-way: the class offers no way to reset this flag.
            stopped = true;
        }

        public virtual bool isStopped()
        {
            return stopped;
        }

        public RecordChangeEvent(object source, int index)
            : base(source)
        {
            stopped = false;
            this.index = index;
        }

        public virtual int getIndex()
        {
            return index;
        }
    }
}
