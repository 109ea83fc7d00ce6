/*
 * Base graph model that is a callback source and can broadcast a refresh-root or add-root
 * notification. Each call creates a new notification object and passes it to sendNotification.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNUIPsn.@event;

namespace com.quavanex.PPRNUIPsn.model
{
	public class CATGraphModelBase : CATCallbackSource
	{
        public CATGraphModelBase()
        {}
        

        public virtual void refreshContent()
        {
            CATGraphRefreshRootNotification not = new CATGraphRefreshRootNotification();
            sendNotification(not);
        }

        public virtual void sendAddRootNotification()
        {
            CATGraphAddRootNotification not = new CATGraphAddRootNotification();
            sendNotification(not);
        }
    }
}
