/*
 * Holds one class definition, the set of its instances and a reference to the owning replica, and
 * writes those instances as XML elements or to a binary stream. The instance set stays null until
 * verify runs. verify locks the class definition, checks the superclass against the replica's
 * models, merges inherited attribute definitions and then creates a fresh, empty set.
 * createInstance, marshall and ToString all use that set, so verify has to come first. Listener
 * registration with the static dispatcher is a separate step: addListeners runs when the model is
 * added to a set, and addBehavior runs after a binary read.
 */
using java.io;
using java.lang;
using com.quavanex.catjsystem.binarystream;
using com.quavanex.catjsystem.catjsyxmlparser;
using com.quavanex.pprgenericws.pprreplica.exceptions;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.pprgenericws.pprreplica
{
    [JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
    public class Model : Streamable
    {
        public Model()
        {
        }

        /// <summary>
        /// Only the class definition is set here; the model set supplies the replica when the model
        /// is added, and verify creates the instance set.
        /// </summary>
        public Model(ClassDef classDef)
        {
            _classDef = classDef;
        }

        // Get ClassDef
        public virtual ClassDef getClassDef()
        {
            return _classDef;
        }

        // Get Instances
        public virtual InstanceSet getInstances()
        {
            return _instanceSet;
        }

        // Create new Instance in the instance set
        public virtual Instance createInstance()
        {
            Instance ins = new Instance();
            // The instance goes into the set made by verify, so calling this before verify finds
            // no set to add to.
            _instanceSet.add(ins);
            return ins;
        }

        // Create new Instance in the instance set
        [JavaFlags(4)]
        public virtual Instance createInstance(bool bFromParser)
        {
            // The flag goes to the Instance constructor unchanged; the new instance is added to
            // the set just as in the parameterless overload.
            Instance ins = new Instance(bFromParser);
            _instanceSet.add(ins);
            return ins;
        }

        // write model in XML string
        [JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void marshall(Writer iWriter)
        {
            // build class name from ClassDef information
            string name = Util.encodeName(_classDef.getClassName());
            // The element name is encoded once and reused for every instance, written in set
            // order.
            for (int i = 0; i < _instanceSet.getCount(); i++)
            {
                Instance ins = _instanceSet.getItem(i);
                marshall(iWriter, name, ins);
            }
        }

        // write instance in XML string
        [JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void marshall(Writer iWriter, string clsName, Instance ins)
        {
            // Emits an element of the form <Name id=... idString=... state=...>content</Name>,
            // where each attribute is optional.
            iWriter.write(new StringBuffer().append('<').append(clsName).ToString());

            // add tag ids
            string sid = _replica.getReferenceID(ins);
            // The replica returns an id only while it is marshalling, and only for instances that
            // a shared relationship points to, so most elements carry no id attribute.
            if (sid != null)
            {
                iWriter.write(" id=\"");
                iWriter.write(sid);
                iWriter.write('"');
            }

            object iid = ins.getID();
            if (iid != null)
            {
                // A string id is written as idString through the attribute encoder. Any other id
                // is cast to a byte array and written in base64 as idBinary, so an id of a third
                // type fails the cast.
                if (iid is string)
                    {
                        iWriter.write(" idString=");
                        iWriter.write(
                            Util.encodeAttributeValue((string) iid));
                    }
                else
                {
                    iWriter.write(" idBinary=\"");
                    iWriter.write(Util.base64((sbyte[]) iid));
                    iWriter.write('"');
                }
            }

            sbyte state = ins.getState();
            // A zero state is left out. State 2, for example, is written as state="2" because the
            // byte is appended as an int.
            if (state != 0)
                iWriter.write(new StringBuffer().append(" state=\"").append(
                    (int) state).append('"').ToString());

            iWriter.write('>');
            // The instance writes its own child content, with the replica passed on.
            ins.marshall(iWriter, _replica);
            iWriter.write(new StringBuffer().append("</").append(clsName).
                              append('>').ToString());
        }

        // set Replica
        [JavaFlags(4)]
        public virtual void setReplica(Replica replica)
        {
            _replica = replica;
        }

        // get Replica
        public virtual Replica getReplica()
        {
            return _replica;
        }

        // write object
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(ObjectOutputStream stream)
        {
            // The three fields are written in this order and readObject reads them back in the
            // same order. Dispatcher registrations are not part of the stream, which is why a
            // binary read is followed by addBehavior.
            stream.writeObject(_classDef);
            stream.writeObject(_instanceSet);
            stream.writeObject(_replica);
        }

        // read object
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readObject(ObjectInputStream stream)
        {
            _classDef = (ClassDef) stream.readObject();
            _instanceSet = (InstanceSet) stream.readObject();
            _replica = (Replica) stream.readObject();
        }

        // verification
        [JavaFlags(4)]
        public virtual void verify()
        {
            // The definition is locked before any check runs, so it stays locked even when a check
            // below throws.
            _classDef.@lock();

            // Check multi-inheritance
            if (_classDef.getSuperName() != null)
            {
                string className = _classDef.getClassName();
                // The model set's lookup returns the first model with this name. If that is not
                // this model, another model already holds the name.
                if (_replica.getModels().getItem(className) !=
                    this)
                    throw new ClassDefException(
                        new StringBuffer().
                            append("duplicate ClassDef name ").
                            append(className).ToString());

                string superName = _classDef.getSuperName();
                // The superclass model has to be in the replica already, so a hierarchy has to be
                // added superclass first.
                Model superModel = _replica.getModels().getItem(
                    superName);
                if (superModel == null)
                    throw new ClassDefException(
                        new StringBuffer().
                            append("no ClassDef already defined for ").
                            append(superName).ToString());

                ClassDef superClsDef = superModel.getClassDef();
                if (superClsDef == null)
                    throw new ClassDefException(
                        new StringBuffer().
                            append("superClass undefined for ClassDef ").
                            append(className).ToString());

                if (superClsDef == _classDef)
                    throw new ClassDefException(
                        new StringBuffer().
                            append("ClassDef cannot be extension of itself ").
                            append(className).ToString());

                // Inherited attribute definitions are merged into this class's own attribute list,
                // so the list afterwards covers both.
                _classDef.getAttributes().
                    addSuperClassAttributes(superClsDef);
            }

            // create Instances
            _instanceSet = new InstanceSet(this);
        }

        // add listeners
        [JavaFlags(4)]
        public virtual void addListeners()
        {
            // Registers the instance set and the attribute list with the static dispatcher;
            // removeListeners undoes exactly this pair.
            ReplicaMessageDispatcher.addListener(_instanceSet,
                                                 _classDef.getAttributes());
        }

        // remove listeners
        [JavaFlags(4)]
        public virtual void removeListeners()
        {
            // remove ClassDef and AttributeDef listeners
            ReplicaMessageDispatcher.removeListener(_instanceSet,
                                                    _classDef.getAttributes());
        }

        // add behavior
        [JavaFlags(4)]
        public virtual void addBehavior()
        {
            // add Models and AttributeDefLists as listeners of messages
            addListeners();

            // add super class as listener
            string superName = _classDef.getSuperName();
            if (superName != null)
            {
                ClassDef superClsDef =
                    _replica.getModels().getItem(superName).getClassDef();
                // Besides addListeners, the attribute list is made a listener of the superclass
                // definition. This link is made only here and not when the model is first added to
                // a set.
                ReplicaMessageDispatcher.addListener(_classDef.getAttributes(),
                                                     superClsDef);
            }
        }

        // to string
        public override string ToString()
        {
            StringBuffer sb = new StringBuffer();
            sb.append("Model ClassDef=[");
            sb.append(_classDef);
            sb.append("] Instances=(");
            // Instances are listed comma-separated inside parentheses after the class definition.
            for (int i = 0; i < _instanceSet.getCount(); i++)
            {
                if (i != 0) sb.append(", ");
                sb.append(_instanceSet.getItem(i));
            }
            sb.append(')');
            return sb.ToString();
        }

        // equals
        public virtual bool isEqual(object obj)
        {
            // Equality compares the class definitions and then the instance sets; the replica
            // reference is not compared.
            if (obj == this)
                return true;

            if (obj == null || !(obj is Model))
                return false;

            Model model = (Model) obj;
            // Compare the classdefs
            if (!_classDef.isEqual(model._classDef)) return false;

            // Compare the instances
            return _instanceSet.isEqual(model._instanceSet);
        }

        // clone
        [JavaFlags(4227076),
         JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            // base.MemberwiseClone gives a shallow copy, so the copy shares the class definition,
            // instance set and replica with this model.
            return base.MemberwiseClone();
        }

        private ClassDef _classDef;
        /// <summary>
        /// Null until verify or readObject fills it.
        /// </summary>
        private InstanceSet _instanceSet;
        private Replica _replica;
    }
}
