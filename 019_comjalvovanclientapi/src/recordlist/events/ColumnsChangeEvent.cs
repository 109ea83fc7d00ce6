/*
 * Event carrying the changed column object and a stop flag. The flag starts false, and once stop()
 * sets it nothing clears it, so a stopped event stays stopped.
 */
using java.util;
using com.ms.vjsharp.cor;


namespace com.jalvovan.client.api.recordlist.events
{    
    public class ColumnsChangeEvent : EventObject
    {
        private object columnChanged;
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

        public ColumnsChangeEvent(object source, object columnChanged)
            : base(source)
        {
            stopped = false;
            this.columnChanged = columnChanged;
        }

        public virtual object getColumnChanged()
        {
            return  columnChanged;
        }
    }
}
