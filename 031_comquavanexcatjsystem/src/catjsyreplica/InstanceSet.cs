/*
 * Keeps a class's instances in a Vector in the order they were added; only this assembly can add
 * them, while any caller can count them, read one by index or remove one by index.
 */
namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// The instances of a class, in the order they were created.
    /// </summary>
    public class InstanceSet
    {
        private java.util.Vector _instances = new java.util.Vector();

        public virtual int getCount()
        {
            return _instances.size();
        }

        public virtual Instance getItem(int iIndex)
        {
            return (Instance)_instances.elementAt(iIndex);
        }

        public virtual void remove(int iIndex)
        {
            // Removing shifts each later instance down one index, so indexes read before a removal
            // no longer match.
            _instances.removeElementAt(iIndex);
        }

        internal virtual void add(Instance iInstance)
        {
            _instances.addElement(iInstance);
        }
    }
}
