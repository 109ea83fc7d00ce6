/*
 * An Instance stores one value per attribute of its class, in a slot array indexed by the
 * attribute's position in the AttributeDefList. It reaches that class through its InstanceSet's
 * Model, so it has no class until a set adopts it. The slot array grows when the set is assigned
 * or a name is looked up, and insertValue shifts it when an attribute is inserted. setValue moves
 * an unchanged instance to modified, and the set's commit moves it back. marshall writes the
 * values as XML child elements, writeObject and readObject give the binary form, and isEqual
 * compares two instances value by value.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.binarystream;
using com.quavanex.catjsystem.catjsyxmlparser;

namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>
    /// An instance of a Model's ClassDef: one value (an array for a multivaluated attribute) per
    /// attribute of the class, an optional id (a string or bytes) and a state. The state tells
    /// what happened to the instance since the replica was last committed.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
    public class Instance : Streamable
    {
        /// <summary>
        /// UNCHANGED is what InstanceSet.commit sets and what a parsed instance starts with;
        /// CREATED is what the no-argument constructor sets; MODIFIED is set only by setValue on an
        /// UNCHANGED instance, so a CREATED instance stays CREATED however often it is changed.
        /// </summary>
        public const sbyte STATE_UNCHANGED = 0;
        public const sbyte STATE_CREATED = 1;
        public const sbyte STATE_MODIFIED = 2;

        /// <summary>
        /// Null until InstanceSet.add; while it is null getClassDef returns null, name lookups
        /// throw and marshall cannot run.
        /// </summary>
        private InstanceSet _instanceSet;
        /// <summary>
        /// Slot k holds the value of attribute k of the class; a null slot means not valuated, and
        /// the array may be shorter than the attribute count until ensureValues pads it.
        /// </summary>
        private object[] _values;
        private object _id;
        private sbyte _state;

        // an instance created by the program
        public Instance()
        {
            // Empty until a set gives the instance a class; setInstanceSet then sizes it.
            _values = new object[0];
            _state = STATE_CREATED;
        }

        // bFromParser: an instance read from a document, whose state the document gives
        [JavaFlags(4)]
        public Instance(bool bFromParser)
        {
            _values = new object[0];
            // A parsed instance starts UNCHANGED so that loading a document does not show up as a
            // change.
            _state = bFromParser ? STATE_UNCHANGED : STATE_CREATED;
        }

        public virtual InstanceSet getInstanceSet()
        {
            return _instanceSet;
        }

        [JavaFlags(0)]
        public virtual void setInstanceSet(InstanceSet instanceSet)
        {
            _instanceSet = instanceSet;
            // Only now is the class known, so the slots can be sized to its attribute count.
            ensureValues();
        }

        public virtual ClassDef getClassDef()
        {
            // Goes from set to model to class; null for an instance not yet added to a set.
            return _instanceSet != null ? _instanceSet.getModel().getClassDef() : null;
        }

        // the id: a String or a byte array, null if none
        public virtual object getID()
        {
            return _id;
        }

        public virtual void setID(string id)
        {
            _id = id;
        }

        public virtual void setID(sbyte[] id)
        {
            _id = id;
        }

        public virtual sbyte getState()
        {
            return _state;
        }

        public virtual void setState(sbyte state)
        {
            _state = state;
        }

        private void ensureValues()
        {
            // Grows the array and never shrinks it, keeping values at their indices; e.g. 2 slots
            // and a class now of 4 attributes give 4 slots, with slots 2 and 3 null; with no class
            // the count is 0 and nothing changes.
            ClassDef cd = getClassDef();
            int count = cd != null ? cd.getAttributes().getCount() : 0;
            if (_values.Length < count)
            {
                object[] values = new object[count];
                System.Array.Copy(_values, 0, values, 0, _values.Length);
                _values = values;
            }
        }

        // a place for the values of an attribute added to the class at that index
        [JavaFlags(0)]
        public virtual void insertValue(int index)
        {
            // Past the end there is nothing to shift, so the array is only padded to the class
            // size; index equal to the length appends one null slot.
            if (index > _values.Length)
            {
                ensureValues();
                return;
            }
            // Opens a null slot at index and moves the rest up one, e.g. [a,b,c] with index 1
            // becomes [a,null,b,c], so every value stays aligned with its attribute after the
            // insert.
            object[] values = new object[_values.Length + 1];
            System.Array.Copy(_values, 0, values, 0, index);
            System.Array.Copy(_values, index, values, index + 1, _values.Length - index);
            _values = values;
        }

        private int indexOf(string attributeName)
        {
            ClassDef cd = getClassDef();
            int index = cd != null ? cd.getAttributes().indexOf(attributeName) : -1;
            // Thrown both when the instance has no class and when the class has no such attribute.
            if (index == -1)
                throw new exceptions.AttributeDefException("no AttributeDef " + attributeName);
            // Padding here makes the returned index, which is below the attribute count, a valid
            // slot for the caller.
            ensureValues();
            return index;
        }

        public virtual bool isValuated(int index)
        {
            // An index past the end of a short array counts as not valuated instead of throwing.
            return index < _values.Length && _values[index] != null;
        }

        public virtual object getValue(int index)
        {
            return index < _values.Length ? _values[index] : null;
        }

        public virtual object getValue(string attributeName)
        {
            int index = indexOf(attributeName);
            return _values[index];
        }

        // a multivaluated attribute takes an array (Instance[] for a Relationship); null clears
        public virtual void setValue(string attributeName, object value)
        {
            setValue(attributeName, value, false);
        }

        // bFromParser: the value read from a document, which leaves the state as it is
        [JavaFlags(4)]
        public virtual void setValue(string attributeName, object value, bool bFromParser)
        {
            // An unknown name throws before the slot or the state is touched.
            int index = indexOf(attributeName);
            _values[index] = value;
            if (!bFromParser && _state == STATE_UNCHANGED)
                _state = STATE_MODIFIED;
        }

        // write the values as the elements of this instance's XML element
        [JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void marshall(java.io.Writer iWriter, Replica replica)
        {
            // Requires a class, so the instance must belong to a set with a model.
            AttributeDefList atdLst = getClassDef().getAttributes();
            for (int k = 0; k < atdLst.getCount(); k++)
            {
                // An attribute without a value gets no element at all, not an empty one.
                if (!isValuated(k))
                    continue;
                AttributeDef atd = atdLst.getItem(k);
                string name = Util.encodeName(atd.getAttributeName());
                object value = _values[k];
                // Each item of an array on a multivaluated attribute becomes its own element, e.g.
                // tags ["a","b"] give <tag>a</tag><tag>b</tag>; a Binary attribute's sbyte[] is
                // one value and is written whole.
                if (atd.isMultiValuated() && value is System.Array && !(value is sbyte[] && atd.getAttributeType() == AttributeType.Binary))
                {
                    System.Array values = (System.Array) value;
                    for (int i = 0; i < values.Length; i++)
                        marshallValue(iWriter, replica, atd, name, values.GetValue(i));
                }
                else
                    marshallValue(iWriter, replica, atd, name, value);
            }
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        private static void marshallValue(java.io.Writer iWriter, Replica replica, AttributeDef atd,
                                          string name, object value)
        {
            // Null items inside an array are skipped without any element.
            if (value == null)
                return;
            iWriter.write('<');
            iWriter.write(name);
            iWriter.write('>');
            AttributeType type = atd.getAttributeType();
            if (type != AttributeType.Relationship)
                iWriter.write(escape(type.getStringFromObject(value)));
            else if (atd.getAggregationType() == AggregationType.Shared)
            {
                // A shared relationship writes only the reference id the replica gives; with no id
                // the element is left empty.
                string refId = replica.getReferenceID((Instance) value);
                if (refId != null)
                    iWriter.write(refId);
            }
            else
            {
                // A composed child is written in full inside this element, as an element named
                // after its own class, through its own model.
                Instance child = (Instance) value;
                Model model = child.getInstanceSet().getModel();
                model.marshall(iWriter, Util.encodeName(model.getClassDef().getClassName()), child);
            }
            iWriter.write("</");
            iWriter.write(name);
            iWriter.write('>');
        }

        private static string escape(string text)
        {
            // The ampersand is replaced first so the entities added by the later replacements are
            // not escaped again, e.g. "a<b&c" gives "a&lt;b&amp;c"; a carriage return becomes a
            // character reference because XML line-end handling would otherwise turn it into a
            // line feed on reading.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r", "&#13;");
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(ObjectOutputStream stream)
        {
            // The write order must match readObject field for field.
            stream.writeObject(_instanceSet);
            stream.writeObject(_values);
            stream.writeObject(_id);
            stream.writeByte(_state);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readObject(ObjectInputStream stream)
        {
            _instanceSet = (InstanceSet) stream.readObject();
            _values = (object[]) stream.readObject();
            _id = stream.readObject();
            _state = stream.readByte();
        }

        public override string ToString()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            ClassDef cd = getClassDef();
            sb.append("Instance of ").append(cd != null ? cd.getClassName() : null);
            if (_id != null)
                sb.append(" ID=").append(_id is string ? (string) _id : Util.base64((sbyte[]) _id));
            sb.append(" State=").append((int) _state);
            for (int k = 0; k < _values.Length; k++)
            {
                if (_values[k] == null)
                    continue;
                AttributeDef atd = cd.getAttributes().getItem(k);
                sb.append(", ").append(atd.getAttributeName()).append('=');
                // A relationship shows only whether it is shared or composed, not the instance it
                // holds.
                if (atd.getAttributeType() == AttributeType.Relationship)
                    sb.append(atd.getAggregationType() == AggregationType.Shared ? "(shared)" : "(composed)");
                else if (_values[k] is System.Array && !(_values[k] is sbyte[]))
                {
                    System.Array values = (System.Array) _values[k];
                    sb.append('[');
                    for (int i = 0; i < values.Length; i++)
                        sb.append(i != 0 ? ", " : "").append(atd.getAttributeType().getStringFromObject(values.GetValue(i)));
                    sb.append(']');
                }
                else
                    sb.append(atd.getAttributeType().getStringFromObject(_values[k]));
            }
            return sb.ToString();
        }

        // same class, id and values (the state is left out); a shared Relationship compares the position of the
        // instance it points to, a composed one the instance itself
        public virtual bool isEqual(object obj)
        {
            if (obj == this)
                return true;
            if (!(obj is Instance))
                return false;
            Instance ins = (Instance) obj;
            ClassDef cd = getClassDef();
            ClassDef otherCd = ins.getClassDef();
            // Two instances without a class are equal; one with and one without a class are not.
            if (cd == null || otherCd == null)
                return cd == otherCd;
            if (!StringImpl.equals(cd.getClassName(), otherCd.getClassName()))
                return false;
            // Ids are compared as text, with a binary id first turned into base64.
            if (!sameValue(AttributeType.String, _id is sbyte[] ? Util.base64((sbyte[]) _id) : _id,
                           ins._id is sbyte[] ? Util.base64((sbyte[]) ins._id) : ins._id))
                return false;
            AttributeDefList atdLst = cd.getAttributes();
            for (int k = 0; k < atdLst.getCount(); k++)
            {
                AttributeDef atd = atdLst.getItem(k);
                // getValue gives null past the end of the array, so a short array equals one whose
                // extra slots are null.
                object value = getValue(k);
                object other = ins.getValue(k);
                if (value == null || other == null)
                {
                    if (value != other)
                        return false;
                    continue;
                }
                // This is the same rule marshall uses to decide when an array holds several
                // values.
                bool multi = atd.isMultiValuated() && value is System.Array && !(value is sbyte[] && atd.getAttributeType() == AttributeType.Binary);
                if (!multi)
                {
                    if (!sameValue(atd, value, other))
                        return false;
                    continue;
                }
                System.Array values = (System.Array) value;
                System.Array others = other as System.Array;
                // The lists must have the same length and are compared item by item in order, so
                // the same items in another order are not equal.
                if (others == null || values.Length != others.Length)
                    return false;
                for (int i = 0; i < values.Length; i++)
                    if (!sameValue(atd, values.GetValue(i), others.GetValue(i)))
                        return false;
            }
            return true;
        }

        private static bool sameValue(AttributeDef atd, object value, object other)
        {
            if (atd.getAttributeType() != AttributeType.Relationship)
                return sameValue(atd.getAttributeType(), value, other);
            // For relationships, null only matches null.
            if (value == null || other == null)
                return value == other;
            Instance ins = (Instance) value;
            Instance otherIns = (Instance) other;
            if (atd.getAggregationType() != AggregationType.Shared)
                return ins.isEqual(otherIns);
            // A shared value matches when both targets have the same class name and the same
            // position in their sets, e.g. both third in their set.
            return ins.getClassDef() != null && otherIns.getClassDef() != null &&
                   StringImpl.equals(ins.getClassDef().getClassName(), otherIns.getClassDef().getClassName()) &&
                   ins.getInstanceSet().indexOf(ins) == otherIns.getInstanceSet().indexOf(otherIns);
        }

        private static bool sameValue(AttributeType type, object value, object other)
        {
            if (value == null || other == null)
                return value == other;
            // Values are compared through the type's string form, never as objects.
            return StringImpl.equals(type.getStringFromObject(value), type.getStringFromObject(other));
        }
    }
}
