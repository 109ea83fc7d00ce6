/*
 * parse hands a reader to parseDocument, which drives a System.Xml XmlReader and turns its nodes
 * into startDocument, startPrefixMapping, startElement, characters, endElement, endPrefixMapping
 * and endDocument calls. The fast, validating and cache flags choose how the reader is set up and
 * whether insertSchema rereads a schema file or copies it from a cache keyed by path and
 * timestamp. insertSchema fills a replica from an XSD file, either by parsing it in place or from
 * a cached binary copy. resolveDeferTypeSetting gives a type to the attributes that wait for a
 * named global type. SchemaResolver lets a validated document name its schemas by bare file name.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyxmlparser;
using XmlReader = global::System.Xml.XmlReader;
using XmlReaderSettings = global::System.Xml.XmlReaderSettings;
using XmlNodeType = global::System.Xml.XmlNodeType;

namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>
    /// The reading half of ReplicaParser: a document (a replica's XML, with its schema inline or
    /// named by xsi:schemaLocation, or an XSD alone) is read and handed to the parsing events of
    /// the other half. The features: FastParser reads lightly (no validation, no character
    /// checks), ValidateXml validates the document against the schemas it names, XsdCache keeps
    /// each XSD file read, as long as the file is not changed.
    /// </summary>
    public abstract partial class ReplicaParser
    {
        static ReplicaParser()
        {
            // The monitor is used for tracing by the static insertSchema as well as by the parsing
            // methods.
            mon = CATMonitorManager.getMonitor("PPRReplica");
        }

        public abstract string getXml(bool bSchema);

        public abstract string getXml(bool bSchema, bool bFirstline);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void marshall(java.io.Writer iWriter, bool bSchema, bool bFirstline);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void marshall(java.io.Writer iWriter, bool bSchema, bool bFirstline, NamespaceRegistry registry);

        public abstract string getXsd();

        [JavaFlags(4)]
        public abstract void addBehavior();

        [JavaFlags(0)]
        public abstract string getReferenceID(Instance ins);

        [JavaFlags(0)]
        public abstract bool needxds();

        [JavaFlags(0)]
        public abstract void addTypeRestriction(string s);

        [JavaFlags(0)]
        public abstract bool isImportedClassDef(ClassDef cls);

        public abstract bool isEqual(object obj);

        public abstract ClassDef getClassDef(string uuid);

        public abstract AttributeDef getAttributeDef(string uuid);

        public abstract void commit();

        public abstract bool isRuntimeViewDefined();

        [JavaFlags(4)]
        public abstract void setRuntimeViewXsd(string iFileName);

        [JavaFlags(4)]
        public abstract void clearRuntimeViewReference();

        // read a replica's XML document (or an XSD) into this replica
        [JavaThrownExceptions("2;java/io/IOException;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void parse(java.io.Reader iReader)
        {
            // A null base URI leaves relative references with nothing to resolve against;
            // insertSchema passes the file's URI instead.
            parseDocument(iReader.ToTextReader(), null);
        }

        [JavaThrownExceptions("2;java/io/IOException;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        private void parseDocument(global::System.IO.TextReader reader, string baseUri)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are ignored rather than processed, and schema locations go through
            // SchemaResolver.
            settings.DtdProcessing = global::System.Xml.DtdProcessing.Ignore;
            settings.XmlResolver = new SchemaResolver();
            // The fast setting wins, so a document is never validated when fast parsing is on.
            if (bFastParser)
            {
                settings.CheckCharacters = false;
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
            }
            else if (bValidateXml)
            {
                settings.ValidationType = global::System.Xml.ValidationType.Schema;
                settings.ValidationFlags |= global::System.Xml.Schema.XmlSchemaValidationFlags.ProcessSchemaLocation |
                                            global::System.Xml.Schema.XmlSchemaValidationFlags.ProcessInlineSchema |
                                            global::System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.ValidationEventHandler += delegate(object sender, global::System.Xml.Schema.ValidationEventArgs e)
                {
                    // A validation error stops parsing with the line number, while a warning is
                    // only traced at level 2.
                    if (e.Severity == global::System.Xml.Schema.XmlSeverityType.Error)
                        throw new ParserException("line " + e.Exception.LineNumber + ": " + e.Message);
                    if (mon.isTracing(2))
                        mon.traceText("warning: " + e.Message);
                };
            }
            if (mon.isTracing(2))
                mon.traceText("ReplicaParser parse " + (baseUri != null ? baseUri : "document") +
                              (bFastParser ? " (light)" : bValidateXml ? " (validating)" : ""));

            bool namespaceAware = isNamespaceAware();
            ParserAttributes attributes = new ParserAttributes();
            // per open element: { uri, localName, qName, declared prefixes }
            java.util.Stack open = new java.util.Stack();
            try
            {
                using (XmlReader xr = XmlReader.Create(reader, settings, baseUri))
                {
                    startDocument();
                    while (xr.Read())
                    {
                        switch (xr.NodeType)
                        {
                            case XmlNodeType.Element:
                            {
                                // Read before moving to the attributes, since on an attribute the
                                // reader reports false here.
                                bool empty = xr.IsEmptyElement;
                                java.util.Vector prefixes = new java.util.Vector();
                                attributes.clear();
                                if (xr.MoveToFirstAttribute())
                                {
                                    do
                                    {
                                        if (xr.NamespaceURI == "http://www.w3.org/2000/xmlns/")
                                        {
                                            // xmlns:xs="..." declares prefix "xs", while
                                            // xmlns="..." has no prefix and gives "" for the
                                            // default namespace.
                                            string prefix = xr.Prefix == "xmlns" ? xr.LocalName : "";
                                            startPrefixMapping(prefix, xr.Value);
                                            prefixes.addElement(prefix);
                                        }
                                        else if (!xr.IsDefault)
                                            attributes.addAttribute(namespaceAware ? xr.NamespaceURI : "",
                                                                    namespaceAware ? xr.LocalName : xr.Name,
                                                                    xr.Name, xr.Value);
                                    }
                                    while (xr.MoveToNextAttribute());
                                    // Returns to the element so the names below are the element's,
                                    // not the last attribute's.
                                    xr.MoveToElement();
                                }
                                // Namespace-aware names are uri, local name and qualified name;
                                // otherwise the uri is "" and the qualified name stands for the
                                // local name.
                                string[] names = { namespaceAware ? xr.NamespaceURI : "",
                                                   namespaceAware ? xr.LocalName : xr.Name, xr.Name };
                                startElement(names[0], names[1], names[2], attributes);
                                // An empty element gets no EndElement node from the reader, so its
                                // end is reported at once.
                                if (empty)
                                    endElement(names, prefixes);
                                else
                                    open.push(new object[] { names, prefixes });
                                break;
                            }
                            case XmlNodeType.EndElement:
                            {
                                object[] element = (object[]) open.pop();
                                endElement((string[]) element[0], (java.util.Vector) element[1]);
                                break;
                            }
                            case XmlNodeType.Text:
                            case XmlNodeType.CDATA:
                            case XmlNodeType.Whitespace:
                            case XmlNodeType.SignificantWhitespace:
                            {
                                // Text, CDATA and whitespace all go to characters, so whitespace
                                // between elements reaches the handler too.
                                char[] text = xr.Value.ToCharArray();
                                characters(text, 0, text.Length);
                                break;
                            }
                        }
                    }
                    endDocument();
                }
            }
            catch (global::System.Xml.XmlException e)
            {
                // Malformed XML surfaces as ParserException and a .NET IO failure as
                // java.io.IOException, matching the declared exceptions.
                throw new ParserException(e.Message);
            }
            catch (global::System.IO.IOException e)
            {
                throw new java.io.IOException(e.Message);
            }
        }

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        private void endElement(string[] names, java.util.Vector prefixes)
        {
            endElement(names[0], names[1], names[2]);
            // Prefixes end in the reverse of the order they were declared, after the element
            // itself ends.
            for (int i = prefixes.size() - 1; i >= 0; i--)
                endPrefixMapping((string) prefixes.elementAt(i));
        }

        // read the XSD file at that location (see getAbsoluteFile) into the replica; false when
        // there is no such file
        [JavaFlags(8), JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public static bool insertSchema(string location, Replica replica)
        {
            java.io.File file = getAbsoluteFile(location);
            // A missing file is traced at level 1 and reported as false instead of throwing.
            if (!file.isFile())
            {
                if (mon.isTracing(1))
                    mon.traceText("schema file not found " + location);
                return false;
            }
            string path = file.getAbsolutePath();
            try
            {
                if (!bXsdCache)
                {
                    using (global::System.IO.TextReader reader = global::System.IO.File.OpenText(path))
                        replica.parseDocument(reader, new global::System.Uri(path).AbsoluteUri);
                    return true;
                }
                // the cache keeps the binary form of the replica read from the file alone, and
                // gives each reader a copy of it
                long timestamp = file.lastModified();
                CacheXsd cache;
                lock (typeof(ReplicaParser))
                {
                    // The table is created on first use; the lock guards only the table, not the
                    // parsing.
                    if (_cacheXsd == null)
                        _cacheXsd = new java.util.Hashtable();
                    cache = (CacheXsd) _cacheXsd.get(path);
                }
                // A changed lastModified time makes the entry stale, so the file is parsed again
                // and the entry replaced.
                if (cache == null || cache._timestamp != timestamp)
                {
                    if (mon.isTracing(2))
                        mon.traceText("caching schema " + path);
                    Replica schema = new Replica();
                    using (global::System.IO.TextReader reader = global::System.IO.File.OpenText(path))
                        schema.parseDocument(reader, new global::System.Uri(path).AbsoluteUri);
                    // Only the binary form is kept, so each later reader gets a new copy and never
                    // shares objects with the cached replica.
                    sbyte[] binary = Replica.getBinaryFromReplica(schema, true);
                    if (binary == null)
                        return false;
                    cache = new CacheXsd(schema, timestamp, binary);
                    lock (typeof(ReplicaParser))
                        _cacheXsd.put(path, cache);
                }
                // The replica being filled receives a copy rebuilt from the binary form, never the
                // cached replica itself.
                Replica copy = Replica.getReplicaFromBinary(cache._binReplica, true);
                if (copy == null)
                    return false;
                fillReplica(replica, copy);
                return true;
            }
            catch (java.io.IOException e)
            {
                // Read failures are traced and turned into false; a ParserException from the
                // schema is not caught and reaches the caller.
                if (mon.isTracing(1))
                    mon.traceText("cannot read schema " + path + ": " + e.getMessage());
                return false;
            }
            catch (global::System.IO.IOException e)
            {
                if (mon.isTracing(1))
                    mon.traceText("cannot read schema " + path + ": " + e.Message);
                return false;
            }
        }

        // globalName is "type\tmapping[\tmaxLength]": the attributes waiting for that type get
        // the AttributeType that mapping gives (an xs: base type or the class name of an
        // AttributeType), and the greatest length if any
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        private void resolveDeferTypeSetting(string globalName)
        {
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            int tab = globalName.IndexOf('\t');
            // Without a tab there is no mapping to apply.
            if (tab == -1)
                return;
            string typeName = globalName.Substring(0, tab);
            java.util.Vector pending = (java.util.Vector) xml.getDeferAttributeType().get(typeName);
            if (pending == null)
                return;
            // For "Code\txs:string\t20", typeName is "Code", mapping is "xs:string" and maxLength
            // is "20".
            java.util.StringTokenizer parts = new java.util.StringTokenizer(globalName.Substring(tab + 1), "\t");
            if (!parts.hasMoreTokens())
                return;
            string mapping = parts.nextToken();
            string maxLength = parts.hasMoreTokens() ? parts.nextToken() : null;

            AttributeType type = null;
            int colon = mapping.IndexOf(':');
            if (colon != -1)
            {
                // The prefix counts only if the current document binds it to the XML Schema
                // namespace, so "xsd:int" with xsd bound there becomes "xs:int".
                string uri = (string) xml.getNamespaces().get(mapping.Substring(0, colon));
                if (uri == "http://www.w3.org/2001/XMLSchema")
                    type = AttributeType.getAttributeTypeFromXsd("xs:" + mapping.Substring(colon + 1));
            }
            else
            {
                // A mapping without a prefix must equal the full class name of a registered
                // AttributeType.
                java.util.Enumeration types = AttributeType.getAttributeTypes();
                while (type == null && types.hasMoreElements())
                {
                    AttributeType candidate = (AttributeType) types.nextElement();
                    if (StringImpl.equals(ObjectImpl.getClass(candidate).getName(), mapping))
                        type = candidate;
                }
            }
            // An unknown mapping leaves the attributes waiting and the entry in place.
            if (type == null)
                return;
            for (int i = 0; i < pending.size(); i++)
            {
                AttributeDef atd = (AttributeDef) pending.elementAt(i);
                atd.setAttributeType(type);
                if (maxLength != null)
                    atd.setMaxLength(java.lang.Integer.parseInt(maxLength));
            }
            // The entry is dropped so these attributes are resolved only once.
            xml.getDeferAttributeType().remove(typeName);
        }

        // finds the schemas that a validated document names through getAbsoluteFile
        private class SchemaResolver : global::System.Xml.XmlUrlResolver
        {
            public override global::System.Uri ResolveUri(global::System.Uri baseUri, string relativeUri)
            {
                // Only a bare file name such as "replica.xsd" is looked up through
                // getAbsoluteFile; a path, a URL or a name whose file is missing falls back to
                // normal resolution against the base URI.
                if (relativeUri != null && relativeUri.IndexOf('/') == -1 && relativeUri.IndexOf('\\') == -1 &&
                    relativeUri.IndexOf(':') == -1)
                {
                    java.io.File file = getAbsoluteFile(relativeUri);
                    if (file.isFile())
                        return new global::System.Uri(file.getAbsolutePath());
                }
                return base.ResolveUri(baseUri, relativeUri);
            }
        }
    }
}
