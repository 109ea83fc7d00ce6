using System.Runtime.CompilerServices;

namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>
    /// Hands the changes of one object of a replica on to the objects that listen to it: an
    /// InstanceSet listens to its class's AttributeDefList, the AttributeDefList of a subclass to
    /// its superclass's ClassDef. The listeners are not part of a replica's binary form and are
    /// registered again after reading (addBehavior); a source no longer used drops its listeners.
    /// </summary>
    public class ReplicaMessageDispatcher
    {
        public interface Listener
        {
            // atd has been added to source's attributes at that index
            void onAttributeDefAdded(object source, AttributeDef atd, int index);
        }

        private static ConditionalWeakTable<object, java.util.Vector> _listeners =
            new ConditionalWeakTable<object, java.util.Vector>();

        private ReplicaMessageDispatcher()
        {
        }

        public static void addListener(Listener listener, object source)
        {
            lock (_listeners)
            {
                java.util.Vector listeners = _listeners.GetOrCreateValue(source);
                if (!listeners.contains(listener))
                    listeners.addElement(listener);
            }
        }

        public static void removeListener(Listener listener, object source)
        {
            lock (_listeners)
            {
                java.util.Vector listeners;
                if (_listeners.TryGetValue(source, out listeners))
                    listeners.removeElement(listener);
            }
        }

        public static void sendAttributeDefAdded(object source, AttributeDef atd, int index)
        {
            object[] listeners;
            lock (_listeners)
            {
                java.util.Vector registered;
                if (source == null || !_listeners.TryGetValue(source, out registered))
                    return;
                listeners = registered.toArray();
            }
            for (int i = 0; i < listeners.Length; i++)
                ((Listener) listeners[i]).onAttributeDefAdded(source, atd, index);
        }
    }
}
