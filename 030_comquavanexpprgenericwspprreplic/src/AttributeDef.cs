using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.pprgenericws.pprreplica.dsattributes;
using com.quavanex.catjsystem.binarystream;
using com.quavanex.catjsystem.catjsyxmlparser;

namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>
    /// An attribute of a ClassDef: its name, type, number of values and LORDELOR dsattributes. In
    /// the XSD it is an element of its class's sequence.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
    public class AttributeDef : Streamable
    {
        private string _name;
        private AttributeType _type;
        private AggregationType _aggregationType;
        private bool _isMandatory;
        private bool _isMultiValuated;
        private string[] _targetNames;
        private string[] _targetRefs;
        private Uuid _uuid;
        private Visibility _visibility;
        private AccessMode _accessMode;
        private java.lang.Boolean _isUnique;
        private string _CAAComment;
        private int _maxLength;
        private ClassDef _classDef;

        public AttributeDef()
        {
            _name = "NewAttributeDef";
            _type = AttributeType.String;
        }

        // a Relationship attribute composes its values unless told otherwise
        public AttributeDef(string name, AttributeType type)
        {
            if (name == null || type == null)
                throw new exceptions.ArgumentNullException();
            _name = StringPool.addString(name);
            _type = type;
            if (type == AttributeType.Relationship)
                _aggregationType = AggregationType.Composition;
        }

        public virtual string getAttributeName()
        {
            return _name;
        }

        public virtual AttributeType getAttributeType()
        {
            return _type;
        }

        public virtual void setAttributeType(AttributeType type)
        {
            if (type == null)
                throw new exceptions.ArgumentNullException();
            _type = type;
        }

        public virtual AggregationType getAggregationType()
        {
            return _aggregationType;
        }

        public virtual void setAggregationType(AggregationType aggregationType)
        {
            _aggregationType = aggregationType;
        }

        public virtual bool isMandatory()
        {
            return _isMandatory;
        }

        public virtual void setMandatory(bool value)
        {
            _isMandatory = value;
        }

        public virtual bool isMultiValuated()
        {
            return _isMultiValuated;
        }

        public virtual void setMultiValuation(bool value)
        {
            _isMultiValuated = value;
        }

        // the names of the classes a Relationship may hold
        public virtual void setTargetNames(string[] targetNames)
        {
            _targetNames = targetNames;
        }

        public virtual void setTargetRefs(string[] targetRefs)
        {
            _targetRefs = targetRefs;
        }

        public virtual void setUuid(string uuid)
        {
            _uuid = new Uuid(uuid, true);
        }

        public virtual string getUuid()
        {
            return _uuid != null ? _uuid.getUuid() : null;
        }

        public virtual void setSoftwareVisibility(Visibility visibility)
        {
            _visibility = visibility;
        }

        public virtual void setAccessMode(AccessMode accessMode)
        {
            _accessMode = accessMode;
        }

        public virtual void setUnicity(bool value)
        {
            _isUnique = value ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
        }

        public virtual void setCAAComment(string CAAComment)
        {
            _CAAComment = CAAComment;
        }

        // the greatest length of a String value, 0 for none
        public virtual int getMaxLength()
        {
            return _maxLength;
        }

        public virtual void setMaxLength(int maxLength)
        {
            _maxLength = maxLength;
        }

        // the class that defines this attribute (a superclass for an inherited one)
        public virtual ClassDef getClassDef()
        {
            return _classDef;
        }

        [JavaFlags(0)]
        public virtual void setClassDef(ClassDef classDef)
        {
            _classDef = classDef;
        }

        // write the element that declares this attribute in its class's XSD sequence
        [JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void marshall(java.io.Writer iWriter, Replica replica)
        {
            iWriter.write("<xs:element name=\"" + Util.encodeName(_name) + "\" minOccurs=\"" +
                          (_isMandatory ? "1" : "0") + "\"");
            if (_isMultiValuated)
                iWriter.write(" maxOccurs=\"unbounded\"");
            if (_type == AttributeType.Relationship)
            {
                iWriter.write("><xs:complexType>");
                if (_aggregationType == AggregationType.Shared)
                {
                    iWriter.write("<xs:simpleContent><xs:extension base=\"" + _type.getXsdType() + "\">");
                    marshallDsAttributes(iWriter);
                    iWriter.write("</xs:extension></xs:simpleContent>");
                }
                else
                {
                    // the composed instances are written as elements named after their class
                    iWriter.write("<xs:choice>");
                    if (_targetNames == null || _targetNames.Length == 0)
                        iWriter.write("<xs:any processContents=\"lax\"/>");
                    else
                        for (int i = 0; i < _targetNames.Length; i++)
                        {
                            string target = Util.encodeName(_targetNames[i]);
                            iWriter.write("<xs:element name=\"" + target + "\" type=\"" + target + "\"/>");
                        }
                    iWriter.write("</xs:choice>");
                    marshallDsAttributes(iWriter);
                }
                iWriter.write("</xs:complexType></xs:element>");
                return;
            }

            string xsdType = _type.getXsdType();
            if (_type == AttributeType.String && _maxLength > 0)
            {
                // a string type restricted to the length, defined once at the end of the schema
                xsdType = "string" + _maxLength;
                replica.addTypeRestriction(xsdType + ";xs:string;" + _maxLength);
            }
            if (!hasDsAttributes())
            {
                iWriter.write(" type=\"" + xsdType + "\"/>");
                return;
            }
            iWriter.write("><xs:complexType><xs:simpleContent><xs:extension base=\"" + xsdType + "\">");
            marshallDsAttributes(iWriter);
            iWriter.write("</xs:extension></xs:simpleContent></xs:complexType></xs:element>");
        }

        private bool hasDsAttributes()
        {
            return needxds() || _CAAComment != null || _targetNames != null || _targetRefs != null;
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        private void marshallDsAttributes(java.io.Writer iWriter)
        {
            if (_uuid != null)
                iWriter.write("<xs:attribute name=\"Uuid\" type=\"xds:Uuid\" use=\"prohibited\" fixed=\"" + _uuid.getUuid() + "\"/>");
            if (_visibility != null)
                iWriter.write("<xs:attribute name=\"Visibility\" type=\"xds:Visibility\" use=\"prohibited\" fixed=\"" + _visibility + "\"/>");
            if (_accessMode != null)
                iWriter.write("<xs:attribute name=\"AccessMode\" type=\"xds:AccessMode\" use=\"prohibited\" fixed=\"" + _accessMode + "\"/>");
            if (_isUnique != null)
                iWriter.write("<xs:attribute name=\"Unique\" type=\"xds:Unique\" use=\"prohibited\" fixed=\"" + (_isUnique.booleanValue() ? "Yes" : "No") + "\"/>");
            if (_CAAComment != null)
                iWriter.write("<xs:attribute name=\"CAA_Comment\" type=\"xs:string\" use=\"prohibited\" fixed=" + Util.encodeAttributeValue(_CAAComment) + "/>");
            if (_targetNames != null)
                iWriter.write("<xs:attribute name=\"TargetNames\" type=\"xs:string\" use=\"prohibited\" fixed=\"" + encodeNames(_targetNames) + "\"/>");
            if (_targetRefs != null)
                iWriter.write("<xs:attribute name=\"TargetRefs\" type=\"xs:string\" use=\"prohibited\" fixed=\"" + encodeNames(_targetRefs) + "\"/>");
        }

        private static string encodeNames(string[] names)
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            for (int i = 0; i < names.Length; i++)
                sb.append(Util.encodeName(names[i])).append(',');
            return sb.ToString();
        }

        // true when the XSD of this attribute uses the DS attributes schema
        [JavaFlags(4)]
        public virtual bool needxds()
        {
            return _uuid != null || _visibility != null || _accessMode != null || _isUnique != null;
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(ObjectOutputStream stream)
        {
            stream.writeObject(_name);
            stream.writeByte(AttributeType.indexOf(_type));
            stream.writeByte(AggregationType.indexOf(_aggregationType));
            stream.writeBoolean(_isMandatory);
            stream.writeBoolean(_isMultiValuated);
            stream.writeObject(_targetNames);
            stream.writeObject(_targetRefs);
            stream.writeObject(_uuid != null ? _uuid.getUuid() : null);
            stream.writeByte(Visibility.indexOf(_visibility));
            stream.writeByte(AccessMode.indexOf(_accessMode));
            stream.writeObject(_isUnique);
            stream.writeObject(_CAAComment);
            stream.writeInt(_maxLength);
            stream.writeObject(_classDef);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readObject(ObjectInputStream stream)
        {
            _name = StringPool.addString((string) stream.readObject());
            _type = AttributeType.getItem(stream.readByte());
            _aggregationType = AggregationType.getItem(stream.readByte());
            _isMandatory = stream.readBoolean();
            _isMultiValuated = stream.readBoolean();
            _targetNames = (string[]) stream.readObject();
            _targetRefs = (string[]) stream.readObject();
            string uuid = (string) stream.readObject();
            _uuid = uuid != null ? new Uuid(uuid, false) : null;
            _visibility = Visibility.getItem(stream.readByte());
            _accessMode = AccessMode.getItem(stream.readByte());
            _isUnique = (java.lang.Boolean) stream.readObject();
            _CAAComment = (string) stream.readObject();
            _maxLength = stream.readInt();
            _classDef = (ClassDef) stream.readObject();
        }

        public override string ToString()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append("AttributeDef Name=").append(_name);
            sb.append(", Type=").append(_type);
            if (_aggregationType != null)
                sb.append(", Aggregation=").append(_aggregationType);
            if (_isMandatory)
                sb.append(", Mandatory");
            if (_isMultiValuated)
                sb.append(", MultiValuated");
            if (_maxLength > 0)
                sb.append(", MaxLength=").append(_maxLength);
            if (_uuid != null)
                sb.append(", UUID=").append(_uuid.getUuid());
            return sb.ToString();
        }

        public virtual bool isEqual(object obj)
        {
            if (obj == this)
                return true;
            if (!(obj is AttributeDef))
                return false;
            AttributeDef atd = (AttributeDef) obj;
            return StringImpl.equals(_name, atd._name) && _type == atd._type &&
                   _aggregationType == atd._aggregationType &&
                   _isMandatory == atd._isMandatory && _isMultiValuated == atd._isMultiValuated &&
                   sameNames(_targetNames, atd._targetNames) && sameNames(_targetRefs, atd._targetRefs) &&
                   getUuid() == atd.getUuid() && _visibility == atd._visibility &&
                   _accessMode == atd._accessMode && _CAAComment == atd._CAAComment &&
                   (_isUnique == null ? atd._isUnique == null : _isUnique.Equals(atd._isUnique)) &&
                   _maxLength == atd._maxLength;
        }

        private static bool sameNames(string[] a, string[] b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }
    }
}
