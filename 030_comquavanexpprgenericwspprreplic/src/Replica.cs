/*
 * Represents a named replica made of an ordered set of models. It can be written as an XML
 * document, optionally with an inline XSD schema, as a standalone XSD, or as a binary stream, and
 * it can be rebuilt from that stream. XML output first scans the models for shared relationships
 * and numbers the instances they point to. Models read those numbers through getReferenceID while
 * they write, and the table is dropped when marshalling ends. Schema output collects string length
 * restrictions through addTypeRestriction while class definitions write themselves, then emits
 * those restrictions at the end. Parser features are static flags switched by name, and the
 * runtime view schema name is cleared whenever the model set changes.
 */
using System;
using java.io;
using java.lang;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.binarystream;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyxmlparser;
using com.quavanex.catjsystem.catjsyhttp;
using com.quavanex.pprgenericws.pprreplica.exceptions;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.pprgenericws.pprreplica
{
    [JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
    public class Replica : ReplicaParser, Streamable
    {
        public Replica()
        {
            _modelSet = new ModelSet(this);
            _name = "NewReplica";
        }

        public Replica(string replicaName)
        {
            _modelSet = new ModelSet(this);
            _name = replicaName;
        }

        // get replica name
        public override string getName()
        {
            return _name;
        }

        // set replica name
        public override void setName(string replicaName)
        {
            _name = replicaName;
        }

        // get ModelSet
        public override ModelSet getModels()
        {
            return _modelSet;
        }

        // get the XML stream associated to the replica.
        public override string getXml(bool bSchema)
        {
            return getXml(bSchema, true);
        }

        // get the XML stream associated to the replica.
        public override string getXml(bool bSchema, bool bFirstline)
        {
            StringWriter writer = new java.io.StringWriter();
            Writer iWriter = new HttpSoapXmlFormatter(writer);
            // IO errors are printed and swallowed, so the returned string holds whatever was
            // written before the failure.
            try
            {
                marshall(iWriter, bSchema, bFirstline);
            }
            catch (IOException e)
            {
                e.printStackTrace();
            }
            return writer.ToString();
        }

        // write Replica in XML stream
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void marshall(Writer iWriter, bool bSchema, bool bFirstline) 
        {
            // No namespace registry is passed, so with bSchema the root element gets no default
            // namespace attribute.
            marshall(iWriter, bSchema, bFirstline, null);
        }

        // write Replica in XML stream
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void marshall(Writer iWriter, bool bSchema,  bool bFirstline, 
                                      NamespaceRegistry registry)
        {
            // The pointed-instance table is rebuilt on every call so that ids match the current
            // instances. It is set back to null at the end, so getReferenceID returns null outside
            // marshalling.
            this.pointedInstances = null;
            this.getPointedInstances();

            // The declaration is written without its trailing newline, because the substring drops
            // the last character.
            if (bFirstline)
                iWriter.write(StringImpl.substring(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n", 0,
                    StringImpl.length(
                        "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n") - 1));
            iWriter.write('<');
            iWriter.write(Util.encodeName(_name));
            // With a schema, the schema goes inline right after the root start tag. Without one,
            // the root declares the replica and attribute namespaces and a schemaLocation that
            // pairs each namespace with an .xsd file, the replica's file named after its encoded
            // name.
            if (bSchema)
            {
                if (registry != null)
                {
                    iWriter.write(" xmlns=\"");
                    iWriter.write(ReplicaParser.NSPPRREPLICA);
                    iWriter.write("\"");
                }
                iWriter.write('>');
                this.appendSchema(iWriter, true);
            }
            else
            {
                iWriter.write(" xmlns=\"");
                iWriter.write(ReplicaParser.NSPPRREPLICA);
                iWriter.write("\" xmlns:xds=\"");
                iWriter.write(ReplicaParser.DSATTRIBUTES);
                iWriter.write("\" xmlns:xsi=\"");
                iWriter.write("http://www.w3.org/2001/XMLSchema-instance");
                iWriter.write("\" xsi:schemaLocation=\"");
                iWriter.write(NSPPRREPLICA);
                iWriter.write(' ');
                iWriter.write(Util.encodeName(_name));
                iWriter.write(".xsd ");
                iWriter.write(ReplicaParser.DSATTRIBUTES);
                iWriter.write(" DSATTRIBUTE.xsd \">");
            }

            // Each model writes its instances in set order, as elements named after its class.
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                Model model = _modelSet.getItem(i);
                model.marshall(iWriter);
            }

            iWriter.write("</");
            iWriter.write(
                new StringBuffer().append(Util.encodeName(_name)).
                    append(">").ToString());
            this.pointedInstances = null;
        }

        // get XSD schema String
        public override string getXsd()
        {
            StringWriter writer = new java.io.StringWriter();
            Writer iWriter = new HttpSoapXmlFormatter(writer);
            try
            {
                // The declaration goes straight to the underlying writer, then appendSchema writes
                // through the formatter. bExpand is false here, so definitions from included
                // schema files are referenced rather than repeated.
                writer.write("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
                this.appendSchema(iWriter, false);
            }
            catch (IOException e)
            {
                e.printStackTrace();
            }
            return writer.ToString();
        }

        // set the replica schema location
        public static void setSchemaLocation(string schemaLocation)
        {
            // The location is static, so it is shared by every replica.
            ReplicaParser._schemaLocation = schemaLocation;
        }

        // get the replica schema location
        public override string getSchemaLocation()
        {
            return ReplicaParser._schemaLocation;
        }

        // get Replica from binary stream
        public static Replica getReplicaFromBinary(sbyte[] input, bool bpack)
        {
            Replica replica = null;
            try
            {
                ByteArrayInputStream inflateIn =
                    new ByteArrayInputStream(input);
                // bpack is passed to the stream as given; getBinaryFromReplica takes the same flag
                // on the writing side.
                ObjectInputStream objectIn =
                    new ObjectInputStream(inflateIn, bpack);
                replica = (Replica) objectIn.readObject();
                objectIn.finish();
                // Dispatcher registrations are not stored in the stream, so they are made again
                // before the replica is returned.
                replica.addBehavior();
            }
            catch (IOException e)
            {
                (e).printStackTrace();
                // Only IOException is caught here; it is printed and turned into a null result.
                return null;
            }
            return replica;
        }

        // get binary form of Replica
        public static sbyte[] getBinaryFromReplica(Replica replica,
                                                          bool bpack)
        {
            try
            {
                ByteArrayOutputStream boStream = new ByteArrayOutputStream();
                ObjectOutputStream objectOut =
                    new ObjectOutputStream(boStream, bpack);
                // The stream calls writeObject below, which in turn writes the model set and each
                // model.
                objectOut.writeObject(replica);
                objectOut.finish();
                sbyte[] buf = boStream.toByteArray();
                return buf;
            }
            catch (IOException e)
            {
                (e).printStackTrace();
                return null;
            }
        }

        // Set Features
        public static void setFeature(string featureName, bool b)
        {
            // Feature names are compared exactly against the three constants. Each flag is a
            // static on ReplicaParser, so a change affects all replicas, and a trace is written
            // only when the value actually changes.
            if (StringImpl.equals(featureName, FASTPARSER))
            {
                if (b != ReplicaParser.bFastParser)
                {
                    if (ReplicaParser.mon.isTracing(1))
                        ReplicaParser.mon.traceText(
                            new StringBuffer().
                                append((!b? "Deactivating" : "Activating")).
                                append(" light xml parsing").ToString());
                    ReplicaParser.bFastParser =b;
                }
            }
            else if (StringImpl.equals(featureName,XSDCACHE))
            {
                if (b != ReplicaParser.bXsdCache)
                {
                    if (ReplicaParser.mon.isTracing(1))
                        ReplicaParser.mon.traceText(
                            new StringBuffer().
                                append((!b? "Deactivating" : "Activating")).
                                append(" xml caching").ToString());
                    ReplicaParser.bXsdCache =b;
                }
            }
            else if (StringImpl.equals(featureName,VALIDATEXML))
            {
                if (b != ReplicaParser.bValidateXml)
                {
                    if (ReplicaParser.mon.isTracing(1))
                        ReplicaParser.mon.traceText(
                            new StringBuffer().
                                append((!b? "Deactivating" : "Activating")).
                                append(" xml validating").ToString());
                    ReplicaParser.bValidateXml =b;
                }
            }
            else
            {
                // An unknown name changes nothing and is only traced.
                if (ReplicaParser.mon.isTracing(1))
                    ReplicaParser.mon.traceText(
                        new StringBuffer().append("Unknown feature ").
                            append(featureName).ToString());
            }
        }

        // write object
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void writeObject(ObjectOutputStream stream) 
        {
            // Parser state comes first, then the name, the models and the runtime view name;
            // readObject reads them in exactly this order.
            base.writeObject(stream);
            stream.writeObject(_name);
            stream.writeObject(_modelSet);
            stream.writeObject(_runtimeViewXsd);
        }

        // read object
        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void readObject(ObjectInputStream stream) 
        {
            base.readObject(stream);
            _name = (string) stream.readObject();
            _modelSet = (ModelSet) stream.readObject();
            _runtimeViewXsd = (string) stream.readObject();
        }

        // add behavior
        [JavaFlags(4)]
        public override void addBehavior()
        {
            _modelSet.addBehavior();
        }

        // Initialize pointed instance hashtable
        private void getPointedInstances()
        {
            // The first pass looks for any attribute that is a shared relationship. If there is
            // none, the table stays null and no element gets an id. The break leaves only the
            // inner loop.
            bool bPointed = false;
            int mdCount = _modelSet.getCount();
            for (int i = 0; i < mdCount; i++)
            {
                Model md = _modelSet.getItem(i);
                AttributeDefList atdLst = md.getClassDef().getAttributes();
                int atdCount = atdLst.getCount();
                for (int j = 0; j < atdCount; j++)
                {
                    AttributeDef atd = atdLst.getItem(j);
                    AttributeType atp = atd.getAttributeType();

                    // no need to play if Replica doesn't have pointed instances
                    if (atp == AttributeType.Relationship &&
                        atd.getAggregationType() == AggregationType.Shared)
                    {
                        bPointed = true;
                        break;
                    }
                }
            }
            if (!bPointed) return;

            Hashtable insRef = new Hashtable();
            java.util.Vector insVect = new java.util.Vector();
            // The second pass numbers every instance held by a model, in model order and then
            // instance order. Two instances in the first model and one in the second get i0, i1
            // and i2.
            int refCpt = 0;
            for (int i = 0; i < mdCount; i++)
            {
                Model md = _modelSet.getItem(i);
                InstanceSet instances = md.getInstances();
                int insCount = instances.getCount();
                for (int j = 0; j < insCount; j++)
                {
                    Instance ins = instances.getItem(j);
                    string refId = new StringBuffer().append('i').
                        append(refCpt).ToString();
                    insRef.put(ins, refId);
                    refCpt++;

                    ClassDef cd = ins.getClassDef();
                    AttributeDefList atdLst = cd.getAttributes();
                    int atdCount = atdLst.getCount();
                    for (int k = 0; k < atdCount; k++)
                    {
                        // Only valuated shared relationships are followed, and each target is
                        // collected once, in order of first encounter.
                        if (!ins.isValuated(k)) continue;
                        AttributeDef atd = atdLst.getItem(k);
                        AttributeType atp = atd.getAttributeType();
                        if (atp == AttributeType.Relationship &&
                            atd.getAggregationType() == 
                            AggregationType.Shared)
                        {
                            // A multi-valued attribute holds an Instance array, and a
                            // single-valued one holds a single Instance.
                            if (atd.isMultiValuated())
                            {
                                Instance[] insTab = 
                                    (Instance[]) ins.getValue(k);
                                for (int l = 0; l < insTab.Length; l++)
                                    if (!insVect.contains(insTab[l]))
                                        insVect.addElement(insTab[l]);
                            }
                            else
                            {
                                Instance insPoi =  
                                    (Instance) ins.getValue(k);
                                if (!insVect.contains(insPoi))
                                    insVect.addElement(insPoi);
                            }
                        }
                    }
                }
            }

            Enumeration pointed = insVect.elements();
            // The table is created only when at least one target was found, so with shared
            // attributes that are all unvaluated it stays null.
            if (pointed.hasMoreElements() && pointedInstances == null)
                pointedInstances = new Hashtable();
            while (pointed.hasMoreElements())
            {
                object poi = pointed.nextElement();
                // An instance that is pointed to but not held in any model of this replica, such as
                // a composed child, gets an id of its own, written where the instance is written.
                object refId = insRef.get(poi);
                if (refId == null)
                    refId = new StringBuffer().append('i').append(refCpt++).ToString();
                pointedInstances.put(poi, refId);
            }
        }

        [JavaFlags(0)]
        public override string getReferenceID(Instance ins)
        {
            // Returns null when marshalling is not running, or when no shared relationship points
            // to the instance.
            return pointedInstances != null ? 
                (string) pointedInstances.get(ins) : null;
        }

        // write XSD schema in XML stream
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void appendSchema(Writer iWriter, bool bExpand)
        {
            // A fresh restriction list is made for this run. Class definitions add to it through
            // addTypeRestriction as they write, and it is set back to null at the end, so
            // addTypeRestriction works only while this method runs.
            typeRestriction = new java.util.Vector();
            iWriter.write("<xs:schema id=\"");
            iWriter.write(Util.encodeName(_name));
            // Default namespace is LORDELORReplica. This attribute is needed for
            // the parsing of unqualified tags.
            iWriter.write("\" xmlns=\"");
            iWriter.write(NSPPRREPLICA);

            // namespace specification
            iWriter.write("\" targetNamespace=\"");
            iWriter.write(NSPPRREPLICA);
            // XSD namespace
            iWriter.write("\" xmlns:xs=\"");
            iWriter.write("http://www.w3.org/2001/XMLSchema");
            iWriter.write('"');
            // DS attributes namespace
            bool bNeedxds = needxds();
            if (bNeedxds)
            {
                iWriter.write(" xmlns:xds=\"");
                iWriter.write(DSATTRIBUTES);
                iWriter.write('"');
            }
            iWriter.write(" attributeFormDefault=");
            iWriter.write("\"qualified\" elementFormDefault=\"qualified\">");

            // Append annotations
            iWriter.write("<xs:annotation>");
            iWriter.write("<xs:appinfo>");
            iWriter.write("<genApp>LORDELORReplica</genApp>");
            iWriter.write("<version>1.0</version>");
            iWriter.write("<genDate>");
            // The generation date is the current time, so two calls do not produce identical text.
            iWriter.write(AttributeType.Date.getStringFromObject(new 
                java.util.Date()));
            iWriter.write("</genDate>");
            iWriter.write("</xs:appinfo>");
            iWriter.write("</xs:annotation>");

            // if the DS Attributes schema are needed import these schemas
            if (bNeedxds)
            {
                iWriter.write("<xs:import namespace=\"");
                iWriter.write(DSATTRIBUTES);
                iWriter.write("\" schemaLocation=\"DSATTRIBUTE.xsd\"/>");
            }

            // import schemas referring classdef imported 
            // from other replicas
            // If bExpand is false (schema creation), no need to do this stuff
            if (!bExpand)
            {
                // Only a standalone schema includes other files: each _xmls entry that names a
                // file gets an include.
                for (int i = 0; i < _xmls.Length; i++)
                {
                    // An entry without a file stands for the LORDELORReplica schema itself, so nothing
                    // is included for it.
                    if (_xmls[i].getFile() == null)
                    {
                        // nothing to do for the LORDELORReplica schema (="local")
                        continue;
                    }

                    iWriter.write("<xs:include schemaLocation=\"");
                    iWriter.write(_xmls[i].getFile());
                    iWriter.write("\"/>");
                }
            }

            // Define import global ClassDefs
            iWriter.write(
                new StringBuffer().append("<xs:element name=\"").
                    append(Util.encodeName(_name)).append("\">").
                    ToString());
            iWriter.write("<xs:complexType>");
            iWriter.write("<xs:choice maxOccurs=\"unbounded\">");
            // The root element allows any number of child elements, one choice per model class,
            // each typed by the complex type of the same encoded name.
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                ClassDef classDef =
                    _modelSet.getItem(i).getClassDef();
                string clsName =
                    Util.encodeName(classDef.getClassName());
                iWriter.write("<xs:element name=\"");
                iWriter.write(clsName);
                iWriter.write("\" type=\"");
                iWriter.write(clsName);
                iWriter.write("\"/>");
            }
            iWriter.write("</xs:choice>");
            iWriter.write("</xs:complexType>");
            iWriter.write("</xs:element>");

            // Build ClassDef complextypes
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                ClassDef cls =
                    _modelSet.getItem(i).getClassDef();
                // In a standalone schema, classes from other schema files are left to their
                // includes; an inline schema writes every class.
                if (!bExpand && isImportedClassDef(cls)) 
                    continue;

                // The class definition receives this replica so it can call back, for example into
                // addTypeRestriction.
                cls.marshall(iWriter, this);
            }

            // Build XSD type mapping definitions
            java.util.Enumeration enumeration =
                AttributeType.getAttributeTypes();
            // Each attribute type whose XSD name is not a built-in xs: type gets a complexType:
            // string content plus a fixed MapAttributeType attribute that holds the type's class
            // name.
            while (enumeration.hasMoreElements())
            {
                AttributeType type = (AttributeType) enumeration.
                                                         nextElement();
                // filter native xs types
                if (StringImpl.startsWith(type.getXsdType(), "xs:")) continue;

                // if not to to be expanded, skip definition of imported 
                // global name that are already defined in another xsd file
                if (!bExpand && 
                    _importedGlobalNames.containsKey(type.getXsdType()))
                    continue;

                iWriter.write("<xs:complexType name=\"");
                iWriter.write(type.getXsdType());
                iWriter.write("\">");
                iWriter.write("<xs:simpleContent>");
                iWriter.write("<xs:extension base=\"xs:string\">");
                iWriter.write("<xs:attribute name=\"MapAttributeType\" ");
                iWriter.write("type=\"xs:string\" use=\"prohibited\" fixed=\"");
                iWriter.write(ObjectImpl.getClass(type).getName());
                iWriter.write("\"/>");
                iWriter.write("</xs:extension>");
                iWriter.write("</xs:simpleContent>");
                iWriter.write("</xs:complexType>");
            }

            enumeration = typeRestriction.elements();
            while (enumeration.hasMoreElements())
            {
                // Each restriction is a semicolon-separated triple of type name, base type and
                // maximum length. For example, "Name20;xs:string;20" becomes a simpleType Name20
                // that restricts xs:string to maxLength 20.
                string restriction = (string) enumeration.nextElement();
                java.util.StringTokenizer st = new java.util.StringTokenizer(
                    restriction, ";");
                string typname = st.nextToken();
                string base_typname = st.nextToken();
                string length = st.nextToken();
                iWriter.write("<xs:simpleType name=\"");
                iWriter.write(typname);
                iWriter.write("\">");
                iWriter.write("<xs:restriction base=\"");
                iWriter.write(base_typname);
                iWriter.write("\">");
                iWriter.write("<xs:maxLength value=\"");
                iWriter.write(length);
                iWriter.write("\"/>");
                iWriter.write("</xs:restriction>");
                iWriter.write("</xs:simpleType>");
            }

            iWriter.write("</xs:schema>");
            typeRestriction = null;
        }

        // Check if Replica needs DS LORDELOR Attributes schema
        [JavaFlags(0)]
        public override bool needxds()
        {
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                ClassDef cd = _modelSet.getItem(i).getClassDef();
                if (cd.needxds()) return true;
            }

            return false;
        }

        // Add a string type restriction
        [JavaFlags(0)]
        public override void addTypeRestriction(string s)
        {
            // Duplicates are dropped so each restriction type is defined only once.
            if (!typeRestriction.contains(s))
                typeRestriction.addElement(s);
        }

        // Is this ClassDef from another Replica
        [JavaFlags(0)]
        public override bool isImportedClassDef(ClassDef cls)
        {
            // A class counts as imported when its schema index points to an _xmls entry that names
            // a file. An empty list, or an index outside it, counts as local.
            if (_xmls.Length == 0) return false;
            int xsdNumber = cls.getXsdNumber();
            if (xsdNumber < 0 || xsdNumber >= _xmls.Length) return false;
            // If not from Replica, then from LORDELORReplica, return false
            return _xmls[xsdNumber].getFile() != null;
        }

        // to String
        public override string ToString()
        {
            StringBuffer sb = new StringBuffer();
            sb.append("Replica Name=");
            sb.append(_name);
            sb.append(" (");
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                if (i != 0) sb.append(", ");
                sb.append(_modelSet.getItem(i));
            }
            sb.append(')');
            return sb.ToString();
        }

        // equals
        public override bool isEqual(object obj)
        {
            if (obj == this)
                return true;

            if (obj == null || !(obj is Replica))
                return false;

            Replica replica = (Replica) obj;
            // The runtime view name is not part of equality.
            if (!StringImpl.equals(_name, replica._name))
                return false;
            if (_modelSet == null)
                return replica._modelSet == null;
            return _modelSet.isEqual(replica._modelSet);
        }

        // get ClassDef given a String uuid
        public override ClassDef getClassDef(string uuid)
        {
            // Returns the first class definition with a matching uuid, in model order, or null.
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                ClassDef clsDef = _modelSet.getItem(i).getClassDef();
                if (StringImpl.equals(clsDef.getUuid(), uuid)) 
                    return clsDef;
            }

            // not found
            return null;
        }

        // get AttributeDef given a String uuid
        public override AttributeDef getAttributeDef(string uuid)
        {
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                AttributeDefList atdLst =
                    _modelSet.getItem(i).getClassDef().getAttributes();
                // The lists searched include inherited attributes that verify merged in, and the
                // first match in model order wins.
                for (int j = 0; j < atdLst.getCount(); j++)
                {
                    AttributeDef atd = atdLst.getItem(j);
                    if (StringImpl.equals(atd.getUuid(), uuid)) 
                        return atd;
                }
            }

            // not found
            return null;
        }

        // commit the instances of every model
        public override void commit()
        {
            for (int i = 0; i < _modelSet.getCount(); i++)
            {
                InstanceSet insSet = _modelSet.getItem(i).getInstances();
                // Each model's instance set commits in turn, in model order.
                insSet.commit();
            }
        }

        // check if a runtime view xml has been defined
        public override bool isRuntimeViewDefined()
        {
            return _runtimeViewXsd != null;
        }

        // set runtime view xml
        [JavaFlags(4)]
        public override void setRuntimeViewXsd(string iFileName)
        {
            _runtimeViewXsd = iFileName;
        }

        // clear runtime view reference
        [JavaFlags(4)]
        public override void clearRuntimeViewReference()
        {
            // The model set calls this whenever a model is added or removed through add or remove.
            _runtimeViewXsd = null;
        }

        public const string FASTPARSER = "FastParser";
        public const string XSDCACHE = "XsdCache";
        public const string VALIDATEXML = "ValidateXml";
        private ModelSet _modelSet;
        private string _name;
        /// <summary>
        /// Non-null only while appendSchema runs.
        /// </summary>
        private java.util.Vector typeRestriction;
        /// <summary>
        /// Maps each pointed instance to its reference id; non-null only during marshall, and only
        /// when a shared relationship has a valuated target.
        /// </summary>
        private java.util.Hashtable pointedInstances;
        /// <summary>
        /// The runtime view schema name is streamed with the replica; null means no runtime view is
        /// defined.
        /// </summary>
        private string _runtimeViewXsd;
    }
}
