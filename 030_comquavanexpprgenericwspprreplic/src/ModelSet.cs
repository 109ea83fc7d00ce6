/*
 * Keeps an ordered list of the models that belong to one replica, searched by class name, by list
 * index or by class definition reference. There are two ways to insert a model. add ignores a name
 * that is already present, then sets the replica, verifies the model and registers its listeners.
 * append throws on a duplicate name and only sets the replica. Adding or removing a model through
 * add or remove clears the replica's runtime view reference. addBehavior registers every model's
 * listeners again after a binary read.
 */
using java.lang;
using java.util;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.binarystream;
using com.quavanex.pprgenericws.pprreplica.exceptions;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.pprgenericws.pprreplica
{
    [JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
    public class ModelSet : Streamable
    {
        public ModelSet()
        {
            _models = new java.util.Vector();
        }

        [JavaFlags(4)]
        public ModelSet(Replica replica)
        {
            _models = new java.util.Vector();
            // This replica is handed to each model as it is added; with the parameterless
            // constructor it stays null until readObject.
            _replica = replica;
        }

        public virtual int getCount()
        {
            return _models.size();
        }

        public virtual Model getItem(string className)
        {
            // Linear scan returning the first model whose class name matches, or null.
            // string.Equals also treats two null names as equal.
            Enumeration elmts = _models.elements();
            while (elmts.hasMoreElements())
            {
                Model model = (Model) elmts.nextElement();
                if (string.Equals(model.getClassDef().getClassName(), className)) 
                        return model;
            }

            return null;
        }

        public virtual Model getItem(int index)
        {
            // The index is not range-checked here, so an out-of-range index fails inside the
            // vector.
            return (Model) _models.elementAt(index);
        }

        public virtual void add(Model model)
        {
            if (model == null) 
                throw new ArgumentNullException();

            string name = model.getClassDef().getClassName();

            // A name already present is ignored without notice and the existing model stays in
            // place; append throws in the same case.
            if (getItem(name) != null) return;

            // The model enters the list before verify, because for a subclass verify looks itself
            // up by name through the replica and expects to find this very model.
            _models.addElement(model);
            model.setReplica(_replica);
            model.verify();
            model.addListeners();

            // Any change to the model list drops the runtime view schema name recorded on the
            // replica.
            if (_replica != null)
                _replica.clearRuntimeViewReference();
    	}

        public virtual bool includes(string className)
        {
            Enumeration elmts = _models.elements();
            while (elmts.hasMoreElements())
            {
                Model model = (Model) elmts.nextElement();
                if (string.Equals(model.getClassDef().getClassName(), className)) 
                        return true;
            }

            return false;
        }

        public virtual int indexOf(ClassDef cls)
        {
            if (cls == null) return -1;
            for (int i = 0; i < _models.size(); i++)
            {
                Model model = (Model) _models.elementAt(i);
                // Matches by reference, not by equal content; a null argument gives -1.
                if (model.getClassDef() == cls) 
                    return i;
            }
            return -1;
        }

        public virtual int indexOf(string className)
        {
            if (className == null) return -1;
            for (int i = 0; i < _models.size(); i++)
            {
                Model model = (Model) _models.elementAt(i);
                if (string.Equals(model.getClassDef().getClassName(), className)) 
                    return i;
            }
            return -1;
        }

        public virtual void remove(ClassDef classDef)
        {
            int index = indexOf(classDef);
            if (index != - 1) remove(index);
        }

        public virtual void remove(string className)
        {
            int index = indexOf(className);
            if (index != - 1) remove(index);
        }

        public virtual void remove(int index)
        {
            // An out-of-range index returns without change, which also covers the -1 passed on by
            // the name and class definition overloads.
            if (index < 0 || index >= _models.size()) return;
            Model md = (Model) _models.elementAt(index);
            // Listeners are removed before the model leaves the list, undoing the registration
            // done by add.
            md.removeListeners();
            _models.removeElementAt(index);

            if (_replica != null)
                _replica.clearRuntimeViewReference();
    	}

        // write object
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(ObjectOutputStream stream)
        {
            // The replica is written first, then the list; readObject reads them in the same
            // order.
            stream.writeObject(_replica);
            stream.writeObject(_models);
        }

        // read object
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readObject(ObjectInputStream stream)
        {
            _replica = (Replica) stream.readObject();
            _models = (java.util.Vector) stream.readObject();
        }

        // add behavior
        [JavaFlags(4)]
        public virtual void addBehavior()
        {
            // add Models as listeners of messages
            Enumeration elmts = _models.elements();
            // Runs after a binary read, because dispatcher registrations are not part of the
            // stream.
            while (elmts.hasMoreElements())
            {
                Model model = (Model) elmts.nextElement();
                model.addBehavior();
            }
        }

        [JavaFlags(0)]
        public virtual void append(Model model)
        {
            if (model == null) 
                throw new ArgumentNullException();

            string name = model.getClassDef().getClassName();

            // Traces at level 3 of the monitor shared by all sets.
            if (mon.isTracing(3))
                mon.traceText(new StringBuffer().
                                  append("append Model ").append(name).
                                  ToString());

            if (getItem(name) != null) 
                throw new DuplicateNameException();

            // Unlike add, this does not verify the model or register listeners, and it keeps the
            // replica's runtime view reference.
            _models.addElement(model);
            model.setReplica(_replica);
        }

        // equals
        public virtual bool isEqual(object obj)
        {
            if (obj == this)
                return true;

            if (obj == null || !(obj is ModelSet))
                return false;

            ModelSet modelset = (ModelSet) obj;

            // Equality depends on order: models are compared pairwise by position, so the same
            // models in a different order are not equal.
            if (_models.size() != modelset._models.size())
                return false;

            for (int i = 0; i < _models.size(); i++)
            {
                Model model = (Model) _models.elementAt(i);
                if (!model.isEqual(modelset._models.elementAt(i)))
                    return false;
            }

            return true;
        }

        // clone
        [JavaFlags(4227076),
         JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        // to String
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }


        /// <summary>
        /// One static monitor is shared by every model set.
        /// </summary>
        private static CATIMonitor mon = CATMonitorManager.getMonitor("PPRReplica");
        private java.util.Vector _models;
        private Replica _replica;
    }
}
