/*
 * An InstanceSet keeps the instances of one Model in an ordered Vector whose positions other code
 * relies on. add attaches an instance to the set, which sizes its value slots, and then appends
 * it. As a dispatcher listener, the set inserts a value slot into every member when an attribute
 * is added to its class. commit resets each member's state, and isEqual compares two sets instance
 * by instance in order.
 */
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.binarystream;

namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>The instances of one Model, in the order they were added.</summary>
    [JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
    public class InstanceSet : Streamable, ReplicaMessageDispatcher.Listener
    {
        private Model _model;
        /// <summary>
        /// Order matters: Instance compares shared relationships by position in this Vector.
        /// </summary>
        private java.util.Vector _instances;

        public InstanceSet()
        {
            _instances = new java.util.Vector();
        }

        [JavaFlags(4)]
        public InstanceSet(Model model)
        {
            _instances = new java.util.Vector();
            _model = model;
        }

        public virtual Model getModel()
        {
            return _model;
        }

        public virtual int getCount()
        {
            return _instances.size();
        }

        public virtual Instance getItem(int index)
        {
            return (Instance) _instances.elementAt(index);
        }

        // position of the instance, -1 if it is not in this set
        public virtual int indexOf(Instance ins)
        {
            for (int i = 0; i < _instances.size(); i++)
                if (_instances.elementAt(i) == ins)
                    return i;
            return -1;
        }

        public virtual void add(Instance ins)
        {
            if (ins == null)
                throw new exceptions.ArgumentNullException();
            // The set is assigned before the append so the instance's slots match the class's
            // attributes.
            ins.setInstanceSet(this);
            _instances.addElement(ins);
        }

        // take the instance out of the set; it keeps its class (a composed instance lives on as
        // the value of its owner)
        [JavaFlags(0)]
        public virtual void removeInternal(Instance ins)
        {
            // Only the first occurrence is removed; the instance still points to this set.
            int index = indexOf(ins);
            if (index != -1)
                _instances.removeElementAt(index);
        }

        // the current values become the committed ones: every instance is unchanged again
        public virtual void commit()
        {
            for (int i = 0; i < _instances.size(); i++)
                getItem(i).setState(Instance.STATE_UNCHANGED);
        }

        public virtual void onAttributeDefAdded(object source, AttributeDef atd, int index)
        {
            // Inserting at the same index in every member keeps slot k aligned with attribute k
            // after the insert.
            for (int i = 0; i < _instances.size(); i++)
                getItem(i).insertValue(index);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(ObjectOutputStream stream)
        {
            stream.writeObject(_model);
            stream.writeObject(_instances);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readObject(ObjectInputStream stream)
        {
            _model = (Model) stream.readObject();
            _instances = (java.util.Vector) stream.readObject();
        }

        public virtual bool isEqual(object obj)
        {
            if (obj == this)
                return true;
            if (!(obj is InstanceSet))
                return false;
            InstanceSet set = (InstanceSet) obj;
            // Sets of different sizes differ; otherwise instances are compared pairwise in order.
            if (getCount() != set.getCount())
                return false;
            for (int i = 0; i < getCount(); i++)
                if (!getItem(i).isEqual(set.getItem(i)))
                    return false;
            return true;
        }
    }
}
