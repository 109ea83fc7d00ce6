/*
 * Event carrying the changed record and a stop flag that stop() sets permanently.
 * AbstractRecordList checks that flag in fireBeforeAdd and fireBeforeRemove to end notification
 * and cancel the operation.
 */
using java.util;
using com.ms.vjsharp.cor;


namespace com.jalvovan.client.api.recordlist.events
{
    public class RecordListChangeEvent : EventObject
    {
        private object recordChanged;
        private bool stopped;

        public virtual void stop()
        {
            stopped = true;
        }

        public virtual bool isStopped()
        {
            return stopped;
        }

        public RecordListChangeEvent(object source, object recordChanged)
            : base(source)
        {
            stopped = false;
            // Null when AbstractRecordList replays batched events after re-enabling them.
            this.recordChanged = recordChanged;
        }

        public virtual object getRecordChanged()
        {
            return  recordChanged;
        }
    }
}
