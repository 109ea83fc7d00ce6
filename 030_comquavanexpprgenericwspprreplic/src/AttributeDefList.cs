using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.binarystream;

namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>
    /// The attributes of a ClassDef in order: those inherited from its superclass first, then its
    /// own. An instance's values are kept at the same positions.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
    public class AttributeDefList : Streamable, ReplicaMessageDispatcher.Listener
    {
        private ClassDef _classDef;
        private java.util.Vector _attributes;

        public AttributeDefList()
        {
            _attributes = new java.util.Vector();
        }

        [JavaFlags(4)]
        public AttributeDefList(ClassDef classDef)
        {
            _attributes = new java.util.Vector();
            _classDef = classDef;
        }

        public virtual ClassDef getClassDef()
        {
            return _classDef;
        }

        public virtual int getCount()
        {
            return _attributes.size();
        }

        public virtual AttributeDef getItem(int index)
        {
            return (AttributeDef) _attributes.elementAt(index);
        }

        // null when no attribute has that name
        public virtual AttributeDef getItem(string name)
        {
            int index = indexOf(name);
            return index != -1 ? getItem(index) : null;
        }

        public virtual int indexOf(string name)
        {
            for (int i = 0; i < _attributes.size(); i++)
                if (StringImpl.equals(((AttributeDef) _attributes.elementAt(i)).getAttributeName(), name))
                    return i;
            return -1;
        }

        // add an attribute of this class; the instances of the class get a place for its values
        public virtual void add(AttributeDef atd)
        {
            if (atd == null)
                throw new exceptions.ArgumentNullException();
            if (indexOf(atd.getAttributeName()) != -1)
                throw new exceptions.DuplicateNameException("duplicate AttributeDef name " + atd.getAttributeName());
            if (atd.getClassDef() == null)
                atd.setClassDef(_classDef);
            insert(_attributes.size(), atd);
        }

        private void insert(int index, AttributeDef atd)
        {
            _attributes.insertElementAt(atd, index);
            // the instance set of the class and the attribute lists of its subclasses follow
            ReplicaMessageDispatcher.sendAttributeDefAdded(this, atd, index);
            ReplicaMessageDispatcher.sendAttributeDefAdded(_classDef, atd, index);
        }

        // a subclass's list takes in the attributes of its superclass, ahead of its own, and
        // those added to the superclass later
        [JavaFlags(4)]
        public virtual void addSuperClassAttributes(ClassDef superClsDef)
        {
            AttributeDefList superList = superClsDef.getAttributes();
            int position = 0;
            for (int i = 0; i < superList.getCount(); i++)
            {
                AttributeDef atd = superList.getItem(i);
                if (_attributes.contains(atd))
                    continue;
                if (indexOf(atd.getAttributeName()) != -1)
                    throw new exceptions.DuplicateNameException("duplicate AttributeDef name " + atd.getAttributeName());
                _attributes.insertElementAt(atd, position++);
            }
            ReplicaMessageDispatcher.addListener(this, superClsDef);
        }

        // an attribute added to the superclass is inherited at the same position
        public virtual void onAttributeDefAdded(object source, AttributeDef atd, int index)
        {
            if (source is ClassDef && source != _classDef && !_attributes.contains(atd))
                insert(index, atd);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(ObjectOutputStream stream)
        {
            stream.writeObject(_classDef);
            stream.writeObject(_attributes);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readObject(ObjectInputStream stream)
        {
            _classDef = (ClassDef) stream.readObject();
            _attributes = (java.util.Vector) stream.readObject();
        }

        public virtual bool isEqual(object obj)
        {
            if (obj == this)
                return true;
            if (!(obj is AttributeDefList))
                return false;
            AttributeDefList list = (AttributeDefList) obj;
            if (getCount() != list.getCount())
                return false;
            for (int i = 0; i < getCount(); i++)
                if (!getItem(i).isEqual(list.getItem(i)))
                    return false;
            return true;
        }
    }
}
