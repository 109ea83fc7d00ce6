/*
 * Builds a replica's class models and instances from SAX events. For an XML Schema document it
 * turns type and element declarations into ClassDef, AttributeDef and Model objects; for an
 * instance document it creates Instance objects and fills their attribute values. startDocument
 * appends an Xml record to _xmls for each document started and pushes it on _xmlstack, so every
 * callback works on the record on top, and endDocument pops it. Within a record, stackinst holds
 * schema tokens for checking nesting, while stackppr holds the object the current element builds
 * into. Unknown attribute types and references between instances are queued and resolved later.
 * writeObject, readObject and fillReplica carry the per-document records across serialization and
 * merge a cached replica into another.
 */
namespace com.quavanex.pprgenericws.pprreplica
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/catjsyxmlparser/ISaxParser;")]
    public abstract partial class ReplicaParser : com.quavanex.catjsystem.catjsyxmlparser.Schema, com.quavanex.catjsystem.catjsyxmlparser.ISaxParser
    {
        /// <summary>
        /// Namespace that prefixed attribute types must be bound to in processAttribute. SOAP-style
        /// imports naming it are skipped rather than loaded.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public const System.String DSATTRIBUTES = "http://pprschemas.com.quavanex/DSATTRIBUTE";
        /// <summary>
        /// An instance document's root in this namespace is accepted without a schemaLocation.
        /// addDeferTypeSetting only accepts prefixed types bound to it. SOAP-style imports naming
        /// it are skipped.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public const System.String NSPPRREPLICA = "http://pprschemas.com.quavanex/PPRREPLICA";
        /// <summary>
        /// A SOAP-style restriction whose base resolves to this namespace with local name Array
        /// produces the multi-valued "item" attribute. Imports naming it are skipped.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public const System.String NSSOAPENC = "http://schemas.xmlsoap.org/soap/encoding/";
        /// <summary>
        /// An arrayType attribute is read in a SOAP-style schema only when it belongs to this
        /// namespace.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public const System.String NSWSDL = "http://schemas.xmlsoap.org/wsdl/";
        /// <summary>
        /// Shared by all parsers; processXsdInclude traces entry and exit through it at level 2.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static com.quavanex.catjsystem.catjsymonitor.CATIMonitor mon;
        /// <summary>
        /// When set, getAbsoluteFile tries each directory of this path-separator list in order.
        /// When null, it falls back to the install-path lookup.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static System.String _schemaLocation;
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static bool bFastParser;
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static bool bXsdCache;
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static bool bValidateXml;
        /// <summary>
        /// Static and shared. getAbsoluteFile sets it when a bare .xsd name is found under the
        /// install resources. startElement clears it before insertSchema and copies it to the
        /// replica afterwards.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(12)]
        public static System.String temporaryRuntimeViewXsd;
        /// <summary>
        /// Stack of Xml records for documents still being parsed; a schema loaded through
        /// insertSchema runs on top of the document that asked for it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public ReplicaParser.XmlStack _xmlstack;
        /// <summary>
        /// Every record in the order startDocument created it. A record's index is the XSD number
        /// stored on the ClassDefs declared in that document.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public ReplicaParser.Xml[] _xmls;
        /// <summary>
        /// Maps a global type name (the part before the first tab) to its full tab-joined string.
        /// Xml.setGlobalName fills it. It is replayed at the end of every schema and serialized
        /// with the records.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public java.util.Hashtable _importedGlobalNames;
        private static java.util.Hashtable _cacheXsd;
        /// <summary>
        /// Name of the replica. startElement sets it from the schema id, or from the root tag of an
        /// instance document.
        /// </summary>
        public abstract override System.String getName();
        public abstract override void setName(System.String name);
        /// <summary>
        /// Target ModelSet for all parsed classes. startElement also pushes it on stackppr as the
        /// frame for class declarations and compares the top frame against it.
        /// </summary>
        public abstract com.quavanex.pprgenericws.pprreplica.ModelSet getModels();
        public abstract override System.String getSchemaLocation();
        /// <summary>
        /// Appends a new Xml record by copying _xmls into an array one longer, initialises it and
        /// makes it current. With two records already present, the new one lands at index 2, which
        /// getXmlIndex then reports as its XSD number.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public override void startDocument()
        {
            ReplicaParser.Xml xml = new ReplicaParser.Xml(this);
            ReplicaParser.Xml[] previous = _xmls;
            _xmls = new ReplicaParser.Xml[previous.Length + 1];
            // On the first document previous is empty and there is nothing to copy.
            if (previous.Length > 0)
                System.Array.Copy(previous, 0, _xmls, 0, previous.Length);
            _xmls[previous.Length] = xml;
            // init allocates the namespace map, both stacks and the deferral and class tables;
            // every element callback reads them from the current record, so it must run before any
            // element event.
            xml.init();
            _xmlstack.push(xml);
        }

        /// <summary>
        /// term drops the record's parse state but keeps id, file, provider, version and date, so
        /// the record stays usable in _xmls for serialization and fillReplica. pop makes the
        /// enclosing document current again.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public override void endDocument()
        {
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            xml.term();
            _xmlstack.pop();
        }

        /// <summary>
        /// Bindings are kept per document. Prefixes bound in an including schema are not visible
        /// while an included schema is parsed. addDeferTypeSetting, processAttribute and the SOAP
        /// Array check resolve prefixes here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public override void startPrefixMapping(System.String prefix, System.String uri)
        {
            _xmlstack.getCurrentXml().getNamespaces().put(prefix, uri);
        }

        /// <summary>
        /// Drops the prefix from the current document's map when its scope closes.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public override void endPrefixMapping(System.String prefix)
        {
            _xmlstack.getCurrentXml().getNamespaces().remove(prefix);
        }

        /// <summary>
        /// In schema mode, every element is mapped to a token, handled by token and the token is
        /// pushed on stackinst. Outside schema mode, an XML Schema element must be the schema root,
        /// which switches the mode on. Any other element is either the instance document root
        /// (stackppr empty) or a nested instance, attribute or composed child, decided by the frame
        /// on top.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public override void startElement(System.String uri, System.String localName, System.String qName, com.quavanex.catjsystem.catjsyxmlparser.ParserAttributes attributes)
        {
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            ReplicaParser.LightStack stack = xml.getStackppr();
            if (xml.isSchema())
            {
                // Inside appinfo any namespace is allowed; elsewhere an element outside the XML
                // Schema namespace stops the parse.
                if (!xml.isAppInfo() && uri != "http://www.w3.org/2001/XMLSchema")
                    throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("expected xsd tag");
                // getSchemaToken also checks that this element may appear under the token on top
                // of stackinst and throws otherwise. Unknown names give token 0 inside appinfo or
                // under token 11.
                int token = this.getSchemaToken(localName);
                // The frame the enclosing element builds into. The parser itself is the
                // schema-root frame, and most cases choose their action by this object's type.
                System.Object top = stack.peek();
                switch(token)
                {
                    case 0:
                    case 1:
                    case 2:
                        break;
                    // Valid only directly inside an AttributeDef. It turns that attribute into a
                    // composition relationship, so instance documents carry nested child instances
                    // as its values.
                    case 3:
                        if (top is com.quavanex.pprgenericws.pprreplica.AttributeDef)
                        {
                            com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = (com.quavanex.pprgenericws.pprreplica.AttributeDef)top;
                            attributeDef.setAttributeType(com.quavanex.pprgenericws.pprreplica.AttributeType.Relationship);
                            attributeDef.setAggregationType(com.quavanex.pprgenericws.pprreplica.AggregationType.Composition);
                        }
                        else
                            throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid element");
                        break;
                    case 4:
                        break;
                    case 5:
                        // Stays set until an element named "appinfo" closes; meanwhile foreign
                        // elements are accepted and text goes to the provider, version or date.
                        xml.setAppInfo(true);
                        break;
                    // In a SOAP-style schema inside an AttributeDef, the arrayType attribute sets
                    // the attribute's type. Otherwise the element's name, type, use and fixed
                    // attributes go to processAttribute, which fills class or attribute metadata
                    // from them.
                    case 6:
                        if (xml.isSoapXsd() && top is com.quavanex.pprgenericws.pprreplica.AttributeDef)
                        {
                            com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = (com.quavanex.pprgenericws.pprreplica.AttributeDef)top;
                            for (int index = 0; index < attributes.getLength(); index++)
                            {
                                // Only the first arrayType in NSWSDL is used; the inner break
                                // leaves the attribute loop.
                                if (attributes.getLocalName(index) == "arrayType" && attributes.getURI(index) == NSWSDL)
                                {
                                    System.String arrayType = attributes.getValue(index);
                                    // A trailing [] is dropped, e.g. "tns:Part[]" becomes
                                    // "tns:Part".
                                    if (arrayType.EndsWith("[]"))
                                        arrayType = arrayType.Substring(0, (arrayType.Length) - (2));
                                    // Renamed so that the "xs:" lookup below finds the type under
                                    // base64Binary.
                                    if (arrayType == "soapenc:base64")
                                        arrayType = "base64Binary";
                                    // An unprefixed name is a built-in simple type looked up as
                                    // "xs:" + name. A prefixed name is treated as a class, and the
                                    // part after the colon becomes the single target, e.g.
                                    // "tns:Part" targets "Part".
                                    if (arrayType.IndexOf(':') == -1)
                                        attributeDef.setAttributeType(com.quavanex.pprgenericws.pprreplica.AttributeType.getAttributeTypeFromXsd("xs:" + arrayType));
                                    else
                                    {
                                        attributeDef.setAttributeType(com.quavanex.pprgenericws.pprreplica.AttributeType.Relationship);
                                        attributeDef.setAggregationType(com.quavanex.pprgenericws.pprreplica.AggregationType.Composition);
                                        attributeDef.setTargetNames(new System.String[] { arrayType.Substring(arrayType.IndexOf(':') + 1) });
                                    }
                                    break;
                                }
                            }
                        }
                        else
                            this.processAttribute(this.getXmlAttributeValue("name", attributes), this.getXmlAttributeValue("type", attributes), this.getXmlAttributeValue("use", attributes), this.getXmlAttributeValue("fixed", attributes));
                        break;
                    case 7:
                    case 8:
                    case 9:
                        break;
                    // In a SOAP-style schema, every occurrence starts a new ClassDef named by its
                    // name attribute. When the schema-root frame is on top, the ModelSet is pushed
                    // first, so the class's attribute list sits above it. The end of
                    // SCHEMAWORDS[10] later turns the class into a Model and pops the list.
                    case 10:
                        if (xml.isSoapXsd())
                        {
                            if (top == this)
                                stack.push(getModels());
                            System.String className = this.getXmlAttributeValue("name", attributes);
                            com.quavanex.pprgenericws.pprreplica.ClassDef classDef = new com.quavanex.pprgenericws.pprreplica.ClassDef(className);
                            // Position of this document in _xmls, kept on the class so fillReplica
                            // can tell which schema file it came from.
                            classDef.setXsdNumber(this.getXmlIndex());
                            // Registered by name so later declarations in the same document can
                            // find the class.
                            xml.getTabClass().put(className, classDef);
                            stack.push(classDef.getAttributes());
                        }
                        else if (top == this)
                        {
                            // Outside SOAP-style schemas, a top-level definition either reopens a
                            // class already declared in this document or, when no class has that
                            // name, starts a pending global name. Tokens 26, 33 and 38 and
                            // processAttribute later extend that name with tab-separated parts.
                            System.String typeName = this.getXmlAttributeValue("name", attributes);
                            com.quavanex.pprgenericws.pprreplica.ClassDef existing = (com.quavanex.pprgenericws.pprreplica.ClassDef)xml.getTabClass().get(typeName);
                            if (existing != null)
                            {
                                System.String isAbstract = this.getXmlAttributeValue("abstract", attributes);
                                // Compared case-insensitively with "true"; any other value makes
                                // the class concrete, and a missing attribute leaves the flag as
                                // it was.
                                if (isAbstract != null)
                                    existing.setAbstract((System.String.Compare(isAbstract, "true", true) == 0));
                                // The existing class's attribute list becomes the frame, so nested
                                // declarations add attributes to it.
                                stack.push(existing.getAttributes());
                            }
                            else
                                xml.setGlobalName(typeName);
                        }
                        break;
                    case 11:
                        break;
                    // Behaviour depends on the frame. At the schema root it opens the ModelSet
                    // frame; under the ModelSet it declares a class; under an attribute list it
                    // declares an attribute or switches to the ClassDef; under an AttributeDef it
                    // makes that attribute a composition.
                    case 12:
                        System.String elementName = this.getXmlAttributeValue("name", attributes);
                        if (top == this)
                        {
                            // The top-level element must be named like the schema id, e.g. with id
                            // "Parts" only an element named "Parts" is accepted here.
                            if (elementName == null || elementName != xml.getId())
                                throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid element name " + elementName);
                            stack.push(getModels());
                        }
                        else if (top == getModels())
                        {
                            // Recorded in tabClass so a top-level token-10 definition of the same
                            // name reopens this class instead of starting a global name.
                            com.quavanex.pprgenericws.pprreplica.ClassDef classDef = new com.quavanex.pprgenericws.pprreplica.ClassDef(elementName);
                            classDef.setXsdNumber(this.getXmlIndex());
                            xml.getTabClass().put(elementName, classDef);
                            stack.push(classDef.getAttributes());
                        }
                        else if (top is com.quavanex.pprgenericws.pprreplica.AttributeDefList)
                        {
                            // A missing type defaults to "string". A known simple type gives a
                            // scalar attribute; anything else gives a composition relationship to
                            // the named class, with [] and the prefix removed, e.g. "tns:Part[]"
                            // targets "Part".
                            if (xml.isSoapXsd())
                            {
                                System.String typeName = this.getXmlAttributeValue("type", attributes);
                                if (typeName == null)
                                    typeName = "string";
                                if (typeName == "soapenc:base64")
                                    typeName = "base64Binary";
                                com.quavanex.pprgenericws.pprreplica.AttributeType attributeType = com.quavanex.pprgenericws.pprreplica.AttributeType.getAttributeTypeFromXsd("xs:" + typeName);
                                com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = null;
                                if (attributeType != null)
                                {
                                    attributeDef = new com.quavanex.pprgenericws.pprreplica.AttributeDef(elementName, attributeType);
                                    System.String minOccurs = this.getXmlAttributeValue("minOccurs", attributes);
                                    // Only a literal "1" makes the attribute mandatory and only
                                    // "unbounded" makes it multi-valued; any other value or no
                                    // value gives false.
                                    attributeDef.setMandatory((minOccurs == "1"));
                                    System.String maxOccurs = this.getXmlAttributeValue("maxOccurs", attributes);
                                    attributeDef.setMultiValuation((maxOccurs == "unbounded"));
                                }
                                else
                                {
                                    attributeDef = new com.quavanex.pprgenericws.pprreplica.AttributeDef(elementName, com.quavanex.pprgenericws.pprreplica.AttributeType.Relationship);
                                    attributeDef.setAggregationType(com.quavanex.pprgenericws.pprreplica.AggregationType.Composition);
                                    if (typeName.EndsWith("[]"))
                                        typeName = typeName.Substring(0, (typeName.Length) - (2));
                                    if (typeName.IndexOf(':') != -1)
                                        typeName = typeName.Substring(typeName.IndexOf(':') + 1);
                                    attributeDef.setTargetNames(new System.String[] { typeName });
                                }
                                ((com.quavanex.pprgenericws.pprreplica.AttributeDefList)top).add(attributeDef);
                                // Pushed so nested elements can refine the attribute; the matching
                                // end of SCHEMAWORDS[12] pops it.
                                stack.push(attributeDef);
                            }
                            else
                            {
                                // In other schemas, an element named after the owning class plus
                                // "Meta" (e.g. "PartMeta" in class "Part") holds class-level
                                // metadata. The ClassDef is pushed so that processAttribute writes
                                // to the class.
                                System.String className = ((com.quavanex.pprgenericws.pprreplica.AttributeDefList)top).getClassDef().getClassName();
                                if (elementName == className + "Meta")
                                    stack.push(((com.quavanex.pprgenericws.pprreplica.AttributeDefList)top).getClassDef());
                                else
                                {
                                    // The default type is "xs:string". An unknown type still
                                    // creates the attribute, typed String, and queues it under the
                                    // type name. If the type is still queued when the schema
                                    // closes, endElement reports it and throws.
                                    System.String typeName = this.getXmlAttributeValue("type", attributes);
                                    if (typeName == null)
                                        typeName = "xs:string";
                                    com.quavanex.pprgenericws.pprreplica.AttributeType attributeType = com.quavanex.pprgenericws.pprreplica.AttributeType.getAttributeTypeFromXsd(typeName);
                                    com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = new com.quavanex.pprgenericws.pprreplica.AttributeDef(elementName, ((attributeType == null) ? com.quavanex.pprgenericws.pprreplica.AttributeType.String : attributeType));
                                    ((com.quavanex.pprgenericws.pprreplica.AttributeDefList)top).add(attributeDef);
                                    if (attributeType == null)
                                        this.addDeferTypeSetting(typeName, attributeDef);
                                    System.String minOccurs = this.getXmlAttributeValue("minOccurs", attributes);
                                    attributeDef.setMandatory((minOccurs == "1"));
                                    System.String maxOccurs = this.getXmlAttributeValue("maxOccurs", attributes);
                                    attributeDef.setMultiValuation((maxOccurs == "unbounded"));
                                    stack.push(attributeDef);
                                }
                            }
                        }
                        else if (top is com.quavanex.pprgenericws.pprreplica.AttributeDef)
                        {
                            // A nested declaration inside an attribute means the attribute holds
                            // structured content, so it becomes a composition. The "ignored"
                            // marker is pushed only to keep stackppr depth equal to what the
                            // closing pop removes.
                            com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = (com.quavanex.pprgenericws.pprreplica.AttributeDef)top;
                            attributeDef.setAttributeType(com.quavanex.pprgenericws.pprreplica.AttributeType.Relationship);
                            attributeDef.setAggregationType(com.quavanex.pprgenericws.pprreplica.AggregationType.Composition);
                            stack.push("ignored");
                        }
                        else
                            throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid element");
                        break;
                    case 13:
                        break;
                    case 14:
                        // Under an attribute list, base sets the class's superclass name. Under an
                        // AttributeDef, a known type retypes the attribute, and an unknown one is
                        // deferred like an unknown element type.
                        System.String baseName = this.getXmlAttributeValue("base", attributes);
                        if (top is com.quavanex.pprgenericws.pprreplica.AttributeDefList)
                        {
                            com.quavanex.pprgenericws.pprreplica.AttributeDefList attributeList = (com.quavanex.pprgenericws.pprreplica.AttributeDefList)top;
                            com.quavanex.pprgenericws.pprreplica.ClassDef classDef = attributeList.getClassDef();
                            classDef.setSuperName(baseName);
                        }
                        else if (top is com.quavanex.pprgenericws.pprreplica.AttributeDef)
                        {
                            com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = (com.quavanex.pprgenericws.pprreplica.AttributeDef)top;
                            com.quavanex.pprgenericws.pprreplica.AttributeType attributeType = com.quavanex.pprgenericws.pprreplica.AttributeType.getAttributeTypeFromXsd(baseName);
                            if (attributeType != null)
                            {
                                attributeDef.setAttributeType(attributeType);
                                // A Relationship base makes a shared reference; endElement later
                                // resolves its values as ids through the document's id table
                                // instead of taking nested instances.
                                if (attributeType == com.quavanex.pprgenericws.pprreplica.AttributeType.Relationship)
                                    attributeDef.setAggregationType(com.quavanex.pprgenericws.pprreplica.AggregationType.Shared);
                            }
                            else
                                this.addDeferTypeSetting(baseName, attributeDef);
                        }
                        break;
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                        // Tokens 15 to 18 matter only in SOAP-style schemas. An import with both
                        // namespace and schemaLocation is loaded through processXsdInclude unless
                        // the namespace is one of the four constants above.
                        if (xml.isSoapXsd())
                        {
                            System.String importNamespace = this.getXmlAttributeValue("namespace", attributes);
                            System.String importLocation = this.getXmlAttributeValue("schemaLocation", attributes);
                            if (importNamespace != null && importLocation != null)
                            {
                                // Each break below leaves the switch at once, so the stackinst
                                // push after the switch still runs.
                                if (importNamespace == DSATTRIBUTES)
                                {
                                    break;
                                }
                                else if (importNamespace == NSPPRREPLICA)
                                {
                                    break;
                                }
                                else if (importNamespace == NSSOAPENC)
                                {
                                    break;
                                }
                                else if (importNamespace == NSWSDL)
                                {
                                    break;
                                }
                                else
                                    processXsdInclude(importLocation);
                            }
                        }
                        break;
                    case 19:
                        // Always loads schemaLocation whatever the schema style; processXsdInclude
                        // skips a location already recorded in _xmls.
                        System.String includeLocation = this.getXmlAttributeValue("schemaLocation", attributes);
                        processXsdInclude(includeLocation);
                        break;
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                        break;
                    case 26:
                        // Appends the value attribute to a pending global name with a tab, e.g.
                        // "Color" and value "xs:int" give "Color\txs:int". It hands the result to
                        // resolveDeferTypeSetting and stores it, which also updates
                        // _importedGlobalNames.
                        System.String globalName = xml.getGlobalName();
                        if (top == this && globalName != null)
                        {
                            globalName = globalName + "\t" + this.getXmlAttributeValue("value", attributes);
                            this.resolveDeferTypeSetting(globalName);
                            xml.setGlobalName(globalName);
                        }
                        break;
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                        break;
                    case 33:
                        // In a SOAP-style schema, a base in NSSOAPENC with local name Array adds a
                        // multi-valued String attribute "item" to the current class. The prefix is
                        // resolved through this document's map, so "soapenc:Array" matches only
                        // while soapenc is bound to NSSOAPENC. Elsewhere the base is appended to
                        // the pending global name, without resolving.
                        if (xml.isSoapXsd())
                        {
                            System.String baseType = this.getXmlAttributeValue("base", attributes);
                            if (baseType != null)
                            {
                                int colon = baseType.IndexOf(':');
                                if (colon != -1)
                                {
                                    System.String prefix = baseType.Substring(0, (0) + (colon));
                                    System.String localType = baseType.Substring(colon + 1);
                                    System.String namespaceUri = (System.String)_xmlstack.getCurrentXml().getNamespaces().get(prefix);
                                    if (namespaceUri == NSSOAPENC && localType == "Array")
                                    {
                                        com.quavanex.pprgenericws.pprreplica.AttributeDefList attributeList = (com.quavanex.pprgenericws.pprreplica.AttributeDefList)top;
                                        com.quavanex.pprgenericws.pprreplica.AttributeDef itemDef = new com.quavanex.pprgenericws.pprreplica.AttributeDef("item", com.quavanex.pprgenericws.pprreplica.AttributeType.String);
                                        itemDef.setMultiValuation(true);
                                        attributeList.add(itemDef);
                                        // The end of the enclosing SCHEMAWORDS[10] element pops
                                        // this AttributeDef before closing the class.
                                        stack.push(itemDef);
                                    }
                                }
                            }
                        }
                        else
                        {
                            System.String restrictedName = xml.getGlobalName();
                            if (top == this && restrictedName != null)
                            {
                                restrictedName = restrictedName + "\t" + this.getXmlAttributeValue("base", attributes);
                                xml.setGlobalName(restrictedName);
                            }
                        }
                        break;
                    case 35:
                    case 36:
                    case 37:
                        break;
                    case 38:
                        // At the schema root, starts a new pending global name from the name
                        // attribute, replacing any earlier one.
                        if (top == this)
                            xml.setGlobalName(this.getXmlAttributeValue("name", attributes));
                        break;
                    case 39:
                        break;
                    case 40:
                        break;
                    case 41:
                        break;
                    case 42:
                        break;
                    default:
                        break;
                }
                // Every schema element that does not throw reaches this push, ignored tokens
                // included. stackinst depth therefore tracks element depth, and endElement pops
                // one token per close.
                xml.getStackinst().push(new java.lang.Integer(token));
            }
            else if (uri == "http://www.w3.org/2001/XMLSchema")
                if (localName == com.quavanex.catjsystem.catjsyxmlparser.Schema.SCHEMAWORDS[34])
                {
                    // Turns on schema mode. Token 34 becomes the bottom of stackinst, and popping
                    // it in endElement turns schema mode off again.
                    xml.setSchema(true);
                    xml.getStackinst().push(new java.lang.Integer(34));
                    // A schema root without id marks the document as SOAP-style. With an id, setId
                    // also names the document's file id + ".xsd".
                    System.String schemaId = this.getXmlAttributeValue("id", attributes);
                    xml.setId(schemaId);
                    if (schemaId == null)
                        xml.setSoapXsd();
                    // The first schema root in a document pushes the parser as the root frame. The
                    // replica takes its name from the id only in the first document and only while
                    // still called "NewReplica". A later schema root in the same document must
                    // carry the replica's name.
                    if (stack.isEmpty())
                    {
                        stack.push(this);
                        if (_xmls.Length == 1 && getName() == "NewReplica")
                            setName(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(schemaId));
                    }
                    else if (schemaId == null || schemaId != getName())
                        throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid schema id " + schemaId);
                }
                else
                    throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("unknown tag " + localName);
            else if (stack.isEmpty())
                if (getModels().getCount() != 0)
                    stack.push(this);
                else if (uri.Length == 0 && attributes.getLength() == 0)
                {
                    // Instance document root with no models loaded yet. An unqualified root
                    // without attributes only names the replica after the decoded tag. When models
                    // already exist, any root is accepted as the root frame.
                    setName(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(localName));
                    stack.push(this);
                }
                else if (uri.Length != 0)
                {
                    // The attribute is matched by the literal qualified name, so the prefix must
                    // be xsi. Its value lists namespace and location pairs. The token after the
                    // one equal to the root's namespace is taken, e.g. "urn:a a.xsd urn:b b.xsd"
                    // with namespace "urn:b" gives "b.xsd".
                    System.String schemaFile = null;
                    System.String schemaLocations = this.getXmlAttributeValue("xsi:schemaLocation", attributes);
                    if (schemaLocations != null)
                    {
                        java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(schemaLocations);
                        while (tokenizer.hasMoreTokens())
                        {
                            if (tokenizer.nextToken() == uri)
                            {
                                schemaFile = tokenizer.nextToken();
                                break;
                            }
                        }
                    }
                    if (schemaFile != null)
                    {
                        // Cleared so that only a lookup made while loading this schema is copied
                        // to the replica.
                        temporaryRuntimeViewXsd = null;
                        if (!insertSchema(schemaFile, (Replica)this))
                            throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid schema file " + schemaFile);
                        ((Replica)this).setRuntimeViewXsd(temporaryRuntimeViewXsd);
                        // With its file cleared, record 1 never matches in processXsdInclude,
                        // isKnownXsd or fillReplica's file comparisons.
                        _xmls[1].setFile(null);
                        setName(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(localName));
                        stack.push(this);
                    }
                    else if (uri == NSPPRREPLICA)
                    {
                        // A root in NSPPRREPLICA without a matching schemaLocation is accepted by
                        // its decoded name; any other namespace is rejected.
                        setName(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(localName));
                        stack.push(this);
                    }
                    else
                        throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid tag " + localName);
                }
                else
                    throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid tag " + localName);
            else
            {
                // The frame decides what a nested instance-document element means. Under the
                // replica it is an instance of the model named by the tag; under an instance it
                // names an attribute; under an attribute it is a composed child instance.
                System.Object current = stack.peek();
                if (current is com.quavanex.pprgenericws.pprreplica.Replica)
                {
                    // The model is looked up by the decoded tag. InstanceValues then collects raw
                    // values per attribute until this element closes.
                    com.quavanex.pprgenericws.pprreplica.Instance instance = getModels().getItem(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(localName)).createInstance(true);
                    stack.push(new ReplicaParser.InstanceValues(this, instance));
                    // An id registers the instance in this document's id table, which is created
                    // on first use, so shared references can be resolved when the root closes.
                    System.String id = this.getXmlAttributeValue("id", attributes);
                    if (id != null)
                    {
                        if (xml.getPointedInstances() == null)
                            xml.setPointedInstances(new java.util.Hashtable());
                        xml.getPointedInstances().put(id, instance);
                    }
                    System.String state = this.getXmlAttributeValue("state", attributes);
                    if (state != null)
                    {
                        // Parsed as int and then narrowed to sbyte without an overflow check, e.g.
                        // "300" becomes 44.
                        sbyte stateValue = unchecked((sbyte)java.lang.Integer.parseInt(state));
                        instance.setState(stateValue);
                    }
                    System.String idString = this.getXmlAttributeValue("idString", attributes);
                    if (idString != null)
                        instance.setID(idString);
                    // If both idString and idBinary are present, the binary id is set last and is
                    // the one kept.
                    System.String idBinary = this.getXmlAttributeValue("idBinary", attributes);
                    if (idBinary != null)
                        instance.setID(com.quavanex.catjsystem.catjsyxmlparser.Util.base64(idBinary));
                }
                else if (current is ReplicaParser.InstanceValues)
                {
                    System.String attributeName = com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(localName);
                    stack.push(new ReplicaParser.AttributeValues(this, attributeName));
                }
                else if (current is ReplicaParser.AttributeValues)
                {
                    // The InstanceValues owning the open attribute sits just below it on stackppr.
                    System.Object owner = stack.elementAt(stack.size() - 2);
                    ReplicaParser.InstanceValues instanceValues = (ReplicaParser.InstanceValues)owner;
                    com.quavanex.pprgenericws.pprreplica.Instance ownerInstance = instanceValues.getInstance();
                    ReplicaParser.AttributeValues attributeValues = (ReplicaParser.AttributeValues)current;
                    System.String ownerAttributeName = attributeValues.getAttributeName();
                    com.quavanex.pprgenericws.pprreplica.AttributeDef ownerAttributeDef = ownerInstance.getInstanceSet().getModel().getClassDef().getAttributes().getItem(ownerAttributeName);
                    // Only attributes declared as composition relationships accept nested
                    // elements; any other attribute with a child tag is rejected.
                    if (ownerAttributeDef.getAttributeType() == com.quavanex.pprgenericws.pprreplica.AttributeType.Relationship && ownerAttributeDef.getAggregationType() == com.quavanex.pprgenericws.pprreplica.AggregationType.Composition)
                    {
                        com.quavanex.pprgenericws.pprreplica.Model model = getModels().getItem(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(localName));
                        com.quavanex.pprgenericws.pprreplica.Instance child = model.createInstance(true);
                        // The child is created through its model and then passed to removeInternal
                        // on the model's instance set, so here it is kept as the owner's attribute
                        // value.
                        model.getInstances().removeInternal(child);
                        System.String childId = this.getXmlAttributeValue("id", attributes);
                        if (childId != null)
                        {
                            if (xml.getPointedInstances() == null)
                                xml.setPointedInstances(new java.util.Hashtable());
                            xml.getPointedInstances().put(childId, child);
                        }
                        System.String childIdString = this.getXmlAttributeValue("idString", attributes);
                        if (childIdString != null)
                            child.setID(childIdString);
                        System.String childIdBinary = this.getXmlAttributeValue("idBinary", attributes);
                        if (childIdBinary != null)
                            child.setID(com.quavanex.catjsystem.catjsyxmlparser.Util.base64(childIdBinary));
                        // The child becomes the attribute's value; when the attribute element
                        // closes, endElement adds it to the owner's value list.
                        attributeValues.setAttributeValue(child);
                        stack.push(new ReplicaParser.InstanceValues(this, child));
                    }
                    else
                        throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("unexpected tag " + localName);
                }
                else
                    throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("unexpected tag " + localName);
            }
        }

        /// <summary>
        /// Matches the qualified name exactly as written and returns the first match passed through
        /// Util.decodeName, or null when no attribute has that name.
        /// </summary>
        private System.String getXmlAttributeValue(System.String name, com.quavanex.catjsystem.catjsyxmlparser.ParserAttributes attributes)
        {
            for (int index = 0; index < attributes.getLength(); index++)
                if (attributes.getQName(index) == name)
                    return com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(attributes.getValue(index));
            return null;
        }

        /// <summary>
        /// Queues an AttributeDef whose type is not yet known under the type's local name in the
        /// current document's table; several attributes of one type share one Vector. A prefixed
        /// type must be bound to NSPPRREPLICA here, otherwise parsing stops, e.g. "p:Color" with p
        /// bound to NSPPRREPLICA is queued under "Color".
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        private void addDeferTypeSetting(System.String type, com.quavanex.pprgenericws.pprreplica.AttributeDef att)
        {
            System.String localType = type;
            int colon = type.IndexOf(':');
            if (colon != -1)
            {
                System.String namespaceUri = (System.String)_xmlstack.getCurrentXml().getNamespaces().get(type.Substring(0, (0) + (colon)));
                if (namespaceUri != NSPPRREPLICA)
                    throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("cannot resolve type " + type);
                localType = type.Substring(colon + 1);
            }
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            java.util.Vector pending = (java.util.Vector)xml.getDeferAttributeType().get(localType);
            if (pending == null)
            {
                pending = new java.util.Vector();
                xml.getDeferAttributeType().put(localType, pending);
            }
            pending.addElement(att);
        }

        /// <summary>
        /// Applies one token-6 declaration to the frame on top of stackppr: a ClassDef, an
        /// AttributeDef or the schema root. The name selects list properties and comments;
        /// otherwise the type selects a single property set from the fixed value. At the root,
        /// MapAttributeType completes the pending global name. A declaration matching no rule
        /// changes nothing.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        private void processAttribute(System.String name, System.String type, System.String use, System.String @fixed)
        {
            com.quavanex.pprgenericws.pprreplica.ClassDef classDef = null;
            com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = null;
            bool isRoot = false;
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            System.Object top = xml.getStackppr().peek();
            if (top is com.quavanex.pprgenericws.pprreplica.ClassDef)
                classDef = (com.quavanex.pprgenericws.pprreplica.ClassDef)top;
            else if (top is com.quavanex.pprgenericws.pprreplica.AttributeDef)
                attributeDef = (com.quavanex.pprgenericws.pprreplica.AttributeDef)top;
            else if (top == this)
                isRoot = true;
            if (name == "ScopeNames" && classDef != null)
            {
                // StringTokenizer skips empty pieces, so "A,,B" yields two names; countTokens
                // sizes the array before the tokens are read.
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(@fixed, ",");
                System.String[] names = new System.String[tokenizer.countTokens()];
                for (int index = 0; index < names.Length; index++)
                    names[index] = com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(tokenizer.nextToken());
                classDef.setScopeNames(names);
            }
            else if (name == "TargetNames" && attributeDef != null)
            {
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(@fixed, ",");
                System.String[] names = new System.String[tokenizer.countTokens()];
                for (int index = 0; index < names.Length; index++)
                    names[index] = com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(tokenizer.nextToken());
                attributeDef.setTargetNames(names);
            }
            else if (name == "TargetRefs" && attributeDef != null)
            {
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(@fixed, ",");
                System.String[] refs = new System.String[tokenizer.countTokens()];
                for (int index = 0; index < refs.Length; index++)
                    refs[index] = com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName(tokenizer.nextToken());
                attributeDef.setTargetRefs(refs);
            }
            else if (name == "CAA_Comment")
            {
                if (classDef != null)
                    classDef.setCAAComment(@fixed);
                else if (attributeDef != null)
                    attributeDef.setCAAComment(@fixed);
            }
            else if (classDef != null || attributeDef != null)
            {
                System.String localType = type;
                // The type is checked only in this branch. A prefix that is unbound or bound to
                // anything but DSATTRIBUTES throws.
                int colon = type.IndexOf(':');
                if (colon != -1)
                {
                    System.String prefix = type.Substring(0, (0) + (colon));
                    localType = type.Substring(colon + 1);
                    System.String namespaceUri = (System.String)xml.getNamespaces().get(prefix);
                    if (namespaceUri == null || namespaceUri != DSATTRIBUTES)
                        throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid attribute type " + type);
                }
                // Uuid and Visibility go to whichever of classDef and attributeDef is set; at most
                // one of them is non-null.
                if (localType == "Uuid")
                {
                    if (classDef != null)
                        classDef.setUuid(@fixed);
                    if (attributeDef != null)
                        attributeDef.setUuid(@fixed);
                }
                else if (localType == "Visibility")
                {
                    com.quavanex.pprgenericws.pprreplica.dsattributes.Visibility visibility = com.quavanex.pprgenericws.pprreplica.dsattributes.Visibility.getVisibilityFromXsd(@fixed);
                    if (visibility != null)
                    {
                        if (classDef != null)
                            classDef.setSoftwareVisibility(visibility);
                        if (attributeDef != null)
                            attributeDef.setSoftwareVisibility(visibility);
                    }
                    else
                        throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid Visibility attribute " + @fixed);
                }
                else if (localType == "AccessMode")
                {
                    // AccessMode is valid only on attributes: an unknown value and a class frame
                    // both throw.
                    com.quavanex.pprgenericws.pprreplica.dsattributes.AccessMode accessMode = com.quavanex.pprgenericws.pprreplica.dsattributes.AccessMode.getAccessModeFromXsd(@fixed);
                    if (accessMode != null && attributeDef != null)
                        attributeDef.setAccessMode(accessMode);
                    else
                        throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid AccessMode attribute " + @fixed);
                }
                else if (localType == "Persistent" && classDef != null)
                    classDef.setPersistency((@fixed == "Yes"));
                else if (localType == "CAA_Derivable" && classDef != null)
                    classDef.setCAADerivability(@fixed);
                else if (localType == "Extensible" && classDef != null)
                    classDef.setExtensibility((@fixed == "Yes"));
                else if (localType == "Unique" && attributeDef != null)
                    attributeDef.setUnicity((@fixed == "Yes"));
            }
            else if (isRoot && xml.getGlobalName() != null && name == "MapAttributeType")
            {
                // Appends the fixed value to the pending global name with a tab, resolves deferred
                // types against the result and stores it.
                System.String mapped = xml.getGlobalName() + "\t" + @fixed;
                this.resolveDeferTypeSetting(mapped);
                xml.setGlobalName(mapped);
            }
        }

        /// <summary>
        /// In schema mode, pops the element's token and may leave appinfo. When the bottom token is
        /// popped, it leaves schema mode and checks that no type is still deferred. It pops
        /// stackppr frames and builds Models, then clears the pending global name. Outside schema
        /// mode, it folds collected values into instances and resolves shared references at root
        /// close, popping one frame per element.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public override void endElement(System.String uri, System.String localName, System.String qName)
        {
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            ReplicaParser.LightStack stack = xml.getStackppr();
            if (xml.isSchema())
            {
                xml.getStackinst().pop();
                // Leaving appinfo makes startElement enforce the XML Schema namespace again.
                if (localName == "appinfo")
                    xml.setAppInfo(false);
                // An empty stackinst means the schema root itself has just closed.
                if (xml.getStackinst().isEmpty())
                {
                    xml.setSchema(false);
                    // Global names from all documents parsed so far are replayed first, so a type
                    // deferred here can resolve against a name mapped in another schema.
                    java.util.Enumeration keys = _importedGlobalNames.keys();
                    while (keys.hasMoreElements())
                    {
                        System.Object key = keys.nextElement();
                        System.String importedName = (System.String)_importedGlobalNames.get(key);
                        this.resolveDeferTypeSetting(importedName);
                    }
                    // Any type still queued has no mapping. Each affected AttributeDef is written
                    // to standard error, and then a single exception ends the parse.
                    keys = xml.getDeferAttributeType().keys();
                    if (keys.hasMoreElements())
                    {
                        while (keys.hasMoreElements())
                        {
                            System.String typeName = (System.String)keys.nextElement();
                            java.util.Vector pending = (java.util.Vector)xml.getDeferAttributeType().get(typeName);
                            java.util.Enumeration defs = pending.elements();
                            while (defs.hasMoreElements())
                            {
                                com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = (com.quavanex.pprgenericws.pprreplica.AttributeDef)defs.nextElement();
                                System.Console.Error.WriteLine("AttributeDef " + attributeDef.getAttributeName() + " has an unresolved type " + typeName);
                            }
                        }
                        throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("Missing AttributeType definition");
                    }
                }
                // Each start of token 12 pushes exactly one frame (ModelSet, attribute list,
                // AttributeDef, ClassDef or the "ignored" marker), and this pops it.
                if (localName == com.quavanex.catjsystem.catjsyxmlparser.Schema.SCHEMAWORDS[12])
                    stack.pop();
                else
                {
                    ReplicaParser.LightStack instStack = xml.getStackinst();
                    if (localName == com.quavanex.catjsystem.catjsyxmlparser.Schema.SCHEMAWORDS[10])
                        if (xml.isSoapXsd())
                        {
                            // In a SOAP-style schema, first drops an "item" AttributeDef left by
                            // token 33. It then adds the class as a Model and pops its attribute
                            // list; the ModelSet below stays.
                            if (stack.peek() is com.quavanex.pprgenericws.pprreplica.AttributeDef)
                                stack.pop();
                            com.quavanex.pprgenericws.pprreplica.ClassDef classDef = ((com.quavanex.pprgenericws.pprreplica.AttributeDefList)stack.peek()).getClassDef();
                            getModels().add(new com.quavanex.pprgenericws.pprreplica.Model(classDef));
                            stack.pop();
                        }
                        else if (((java.lang.Integer)instStack.peek()).intValue() == 34 && stack.size() > 1)
                        {
                            if (stack.peek() is com.quavanex.pprgenericws.pprreplica.AttributeDefList)
                            {
                                com.quavanex.pprgenericws.pprreplica.ClassDef classDef = ((com.quavanex.pprgenericws.pprreplica.AttributeDefList)stack.peek()).getClassDef();
                                getModels().add(new com.quavanex.pprgenericws.pprreplica.Model(classDef));
                            }
                            stack.pop();
                        }
                }
                // Every schema element close clears the pending global name. A null leaves
                // _importedGlobalNames untouched.
                xml.setGlobalName(null);
            }
            else
            {
                System.Object top = stack.peek();
                // Closing an attribute element appends its value to the owner's Vector for that
                // attribute name, so repeated tags build a list. The value is text, a child
                // instance, or "" when nothing was read.
                if (top is ReplicaParser.AttributeValues)
                {
                    ReplicaParser.AttributeValues attributeValues = (ReplicaParser.AttributeValues)top;
                    System.String attributeName = attributeValues.getAttributeName();
                    System.Object value = attributeValues.getAttributeValue();
                    ReplicaParser.InstanceValues owner = (ReplicaParser.InstanceValues)stack.elementAt(stack.size() - 2);
                    java.util.Hashtable values = owner.getInstanceValues();
                    java.util.Vector valueList = (java.util.Vector)values.get(attributeName);
                    if (valueList == null)
                    {
                        valueList = new java.util.Vector();
                        values.put(attributeName, valueList);
                    }
                    valueList.addElement(value);
                }
                else
                {
                    if (top is ReplicaParser.InstanceValues)
                    {
                        // Checks each declared attribute against the collected lists: mandatory
                        // ones need at least one value, single-valued ones at most one, e.g.
                        // values "1" and "2" on a single-valued attribute throw. Simple values are
                        // converted from strings by the attribute type; compositions are set
                        // directly.
                        ReplicaParser.InstanceValues instanceValues = (ReplicaParser.InstanceValues)top;
                        com.quavanex.pprgenericws.pprreplica.Instance instance = instanceValues.getInstance();
                        java.util.Hashtable values = instanceValues.getInstanceValues();
                        com.quavanex.pprgenericws.pprreplica.AttributeDefList attributeDefs = instance.getClassDef().getAttributes();
                        for (int index = 0; index < attributeDefs.getCount(); index++)
                        {
                            com.quavanex.pprgenericws.pprreplica.AttributeDef attributeDef = attributeDefs.getItem(index);
                            System.String attributeName = attributeDef.getAttributeName();
                            com.quavanex.pprgenericws.pprreplica.AttributeType attributeType = attributeDef.getAttributeType();
                            java.util.Vector valueList = (java.util.Vector)values.get(attributeName);
                            if (attributeDef.isMandatory())
                                if (valueList == null || valueList.size() <= 0)
                                    throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("AttributeDef " + attributeName + " must be valuated");
                            if (!attributeDef.isMultiValuated() && valueList != null && valueList.size() > 1)
                                throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("AttributeDef " + attributeName + " is not multivaluated");
                            if (valueList != null)
                                if (attributeType == com.quavanex.pprgenericws.pprreplica.AttributeType.Relationship)
                                    if (attributeDef.getAggregationType() == com.quavanex.pprgenericws.pprreplica.AggregationType.Shared)
                                    {
                                        // Shared targets may appear later in the document, so the
                                        // instance, attribute name and raw id list wait until the
                                        // root closes.
                                        xml.getDeferInstancePointers().addElement(new System.Object[] { instance, attributeName, valueList });
                                    }
                                    else if (attributeDef.isMultiValuated())
                                    {
                                        int count = valueList.size();
                                        com.quavanex.pprgenericws.pprreplica.Instance[] targets = new com.quavanex.pprgenericws.pprreplica.Instance[count];
                                        // copyInto fills an array of exactly count entries; the
                                        // Vector holds Instance objects here because composed
                                        // children were stored as values.
                                        valueList.copyInto(targets);
                                        instance.setValue(attributeName, targets, true);
                                    }
                                    else
                                        instance.setValue(attributeName, (com.quavanex.pprgenericws.pprreplica.Instance)valueList.elementAt(0), true);
                                else if (attributeDef.isMultiValuated())
                                {
                                    int count = valueList.size();
                                    System.String[] strings = new System.String[count];
                                    valueList.copyInto(strings);
                                    instance.setValue(attributeName, attributeType.getObjectFromStrings(strings), true);
                                }
                                else
                                    instance.setValue(attributeName, attributeType.getObjectFromString((System.String)valueList.elementAt(0)), true);
                        }
                    }
                    else if (top == this)
                    {
                        // Root close resolves every queued shared reference by decoded id in this
                        // document's id table; an id with no entry gives null. The table is
                        // created here if the document had no ids and dropped afterwards.
                        if (xml.getPointedInstances() == null)
                            xml.setPointedInstances(new java.util.Hashtable());
                        java.util.Enumeration pointers = xml.getDeferInstancePointers().elements();
                        while (pointers.hasMoreElements())
                        {
                            System.Object[] pointer = (System.Object[])pointers.nextElement();
                            com.quavanex.pprgenericws.pprreplica.Instance instance = (com.quavanex.pprgenericws.pprreplica.Instance)pointer[0];
                            System.String attributeName = (System.String)pointer[1];
                            java.util.Vector refs = (java.util.Vector)pointer[2];
                            if (instance.getClassDef().getAttributes().getItem(attributeName).isMultiValuated())
                            {
                                int count = refs.size();
                                com.quavanex.pprgenericws.pprreplica.Instance[] targets = new com.quavanex.pprgenericws.pprreplica.Instance[count];
                                for (int index = 0; index < targets.Length; index++)
                                    targets[index] = (com.quavanex.pprgenericws.pprreplica.Instance)xml.getPointedInstances().get(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName((System.String)refs.elementAt(index)));
                                instance.setValue(attributeName, targets, true);
                            }
                            else
                                instance.setValue(attributeName, xml.getPointedInstances().get(com.quavanex.catjsystem.catjsyxmlparser.Util.decodeName((System.String)refs.elementAt(0))), true);
                        }
                        xml.setPointedInstances(null);
                    }
                }
                // Every instance-mode close pops one frame, matching the single push made by
                // startElement for that element.
                stack.pop();
            }
        }

        /// <summary>
        /// A chunk is ignored unless it has a character at or above space, so "\n\t" is skipped
        /// while " " counts. Inside appinfo the text is stored by the token on top of stackinst: 43
        /// provider, 44 version, 45 date. In instance mode it is appended to the open attribute's
        /// value, so text split over several callbacks is rebuilt whole.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public override void characters(char[] ch, int start, int length)
        {
            bool hasText = false;
            for (int index = start; index < start + length; index++)
                if (ch[index] >= ' ')
                {
                    hasText = true;
                    break;
                }
            if (hasText)
            {
                System.String text = new System.String(ch, start, length);
                ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
                if (xml.isAppInfo())
                {
                    int token = ((java.lang.Integer)xml.getStackinst().peek()).intValue();
                    if (token == 43)
                        xml.setProvider(text);
                    else if (token == 44)
                        xml.setVersion(text);
                    else if (token == 45)
                        xml.setDate((java.util.Date)com.quavanex.pprgenericws.pprreplica.AttributeType.Date.getObjectFromString(text));
                }
                else
                {
                    System.Object top = xml.getStackppr().peek();
                    // Schema text outside appinfo and text not directly inside an attribute
                    // element are dropped.
                    if (xml.isSchema() || !(top is ReplicaParser.AttributeValues))
                        return;
                    ReplicaParser.AttributeValues attributeValues = (ReplicaParser.AttributeValues)top;
                    System.Object value = attributeValues.getAttributeValue();
                    if (value == null)
                        value = text;
                    else
                        value = (System.String)value + text;
                    attributeValues.setAttributeValue(value);
                }
            }
        }

        /// <summary>
        /// schemaTree maps an element name to an int array: the first entry is the token, the rest
        /// are the parent tokens it may appear under. For an entry {12, 34, 40}, the result is 12
        /// when stackinst's top is 34 or 40; any other parent throws with the parent's word.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        private int getSchemaToken(System.String name)
        {
            int[] parents = (int[])com.quavanex.catjsystem.catjsyxmlparser.Schema.schemaTree.get(name);
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            int parentToken = ((java.lang.Integer)xml.getStackinst().peek()).intValue();
            if (parents == null)
            {
                if (xml.isAppInfo() || parentToken == 11)
                    return 0;
                throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("Unexpected tag " + name);
            }
            int token = parents[0];
            for (int index = 1; index < parents.Length; index++)
                if (parents[index] == parentToken)
                    return token;
            throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException(name + " cannot be child of " + com.quavanex.catjsystem.catjsyxmlparser.Schema.SCHEMAWORDS[parentToken]);
        }

        private static bool isKnownXsd(com.quavanex.pprgenericws.pprreplica.Replica @ref, System.String file)
        {
            if (file == null)
                return false;
            for (int refIndex = 0; refIndex < @ref._xmls.Length; refIndex++)
            {
                System.String refFile = @ref._xmls[refIndex].getFile();
                if (refFile != null && refFile == file)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the current record by reference; -1 means it is not in _xmls.
        /// </summary>
        private int getXmlIndex()
        {
            ReplicaParser.Xml xml = _xmlstack.getCurrentXml();
            for (int index = 0; index < _xmls.Length; index++)
                if (_xmls[index] == xml)
                    return index;
            return -1;
        }

        /// <summary>
        /// Loads an included or imported schema at most once per location. A location already
        /// recorded as some record's file is skipped. Otherwise insertSchema parses it into this
        /// replica, and a false result throws. The record it appended at the old end of _xmls takes
        /// the location as its file, replacing any id + ".xsd" name set meanwhile.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void processXsdInclude(System.String location)
        {
            if (mon.isTracing(2))
                mon.traceEntry("ReplicaParser processXsdInclude", new System.Object[] { location });
            bool loaded = false;
            for (int index = 0; index < _xmls.Length; index++)
            {
                System.String file = _xmls[index].getFile();
                if (file != null && file == location)
                {
                    loaded = true;
                    break;
                }
            }
            if (!loaded)
            {
                int count = _xmls.Length;
                if (!insertSchema(location, (Replica)this))
                    throw new com.quavanex.catjsystem.catjsyxmlparser.ParserException("invalid schema file " + location);
                if (_xmls.Length > count)
                    _xmls[count].setFile(location);
            }
            if (mon.isTracing(2))
                mon.traceExit("ReplicaParser processXsdInclude", null);
        }

        /// <summary>
        /// Writes the count and then the descriptive fields of each record in a fixed order,
        /// followed by the global-name table. readObject reads them back in the same order, so the
        /// two must change together.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public override void writeObject(com.quavanex.catjsystem.binarystream.ObjectOutputStream stream)
        {
            stream.writeInt(_xmls.Length);
            for (int index = 0; index < _xmls.Length; index++)
            {
                stream.writeObject(_xmls[index].getId());
                stream.writeObject(_xmls[index].getFile());
                stream.writeObject(_xmls[index].getProvider());
                stream.writeObject(_xmls[index].getVersion());
                stream.writeObject(_xmls[index].getDate());
            }
            stream.writeObject(_importedGlobalNames);
        }

        /// <summary>
        /// Rebuilds the records without calling init, so they carry no parse state and must not be
        /// made current until init runs.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public override void readObject(com.quavanex.catjsystem.binarystream.ObjectInputStream stream)
        {
            int count = stream.readInt();
            this._xmls = new ReplicaParser.Xml[count];
            for (int index = 0; index < _xmls.Length; index++)
            {
                _xmls[index] = new ReplicaParser.Xml(this);
                _xmls[index].setId((System.String)stream.readObject());
                _xmls[index].setFile((System.String)stream.readObject());
                _xmls[index].setProvider((System.String)stream.readObject());
                _xmls[index].setVersion((System.String)stream.readObject());
                _xmls[index].setDate((java.util.Date)stream.readObject());
            }
            _importedGlobalNames = (java.util.Hashtable)stream.readObject();
        }

        /// <summary>
        /// Resolves a schema file name. Without _schemaLocation, a name containing a path separator
        /// or not ending in .xsd (any case) is used as given. A bare .xsd name is looked up under
        /// resources/xsd of the install path taken from the current session's environment. With
        /// _schemaLocation, the first existing candidate wins. Every miss returns the name as
        /// given.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static java.io.File getAbsoluteFile(System.String iFileName)
        {
            if (_schemaLocation == null)
            {
                if (iFileName.IndexOf('\\') != -1 || iFileName.IndexOf('/') != -1 || !iFileName.ToLower().EndsWith(".xsd"))
                    return new java.io.File(iFileName);
                com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
                if (session != null)
                {
                    com.quavanex.catjsystem.catjsyenv.CATEnvironment env = session.getEnv();
                    if (env != null)
                    {
                        System.String installPath = env.getValue("CATInstallPath", null);
                        if (installPath != null)
                        {
                            System.Text.StringBuilder path = new System.Text.StringBuilder();
                            // "a.xsd" becomes resources, xsd and a.xsd joined with the platform
                            // separator, searched relative to the install path.
                            path.Append("resources").Append(System.IO.Path.DirectorySeparatorChar).Append("xsd").Append(System.IO.Path.DirectorySeparatorChar);
                            path.Append(iFileName);
                            java.io.File file = com.quavanex.catjsystem.CATUtilities.searchFile(installPath, path.ToString());
                            if (file != null && file.exists())
                            {
                                // Records which bundled schema was used, so startElement can pass
                                // it to the replica.
                                temporaryRuntimeViewXsd = iFileName;
                                return file;
                            }
                        }
                    }
                }
                return new java.io.File(iFileName);
            }
            java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(_schemaLocation, java.io.File.pathSeparator);
            while (tokenizer.hasMoreTokens())
            {
                // Each directory is joined with the file name, e.g. directories "d1" and "d2" give
                // d1/a.xsd and then d2/a.xsd.
                java.io.File candidate = new java.io.File(tokenizer.nextToken() + java.io.File.separator + iFileName);
                if (candidate.exists())
                    return candidate;
            }
            return new java.io.File(iFileName);
        }

        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static void fillReplica(com.quavanex.pprgenericws.pprreplica.Replica @ref, com.quavanex.pprgenericws.pprreplica.Replica cache)
        {
            com.quavanex.pprgenericws.pprreplica.ModelSet refModels = @ref.getModels();
            com.quavanex.pprgenericws.pprreplica.ModelSet cacheModels = cache.getModels();
            for (int index = 0; index < cacheModels.getCount(); index++)
            {
                com.quavanex.pprgenericws.pprreplica.ClassDef classDef = cacheModels.getItem(index).getClassDef();
                bool known = false;
                int xsdNumber = classDef.getXsdNumber();
                System.String file = cache._xmls[xsdNumber].getFile();
                if (file != null)
                {
                    for (int refIndex = 0; refIndex < @ref._xmls.Length; refIndex++)
                    {
                        System.String refFile = @ref._xmls[refIndex].getFile();
                        if (refFile != null && refFile == file)
                        {
                            known = true;
                            break;
                        }
                    }
                }
                if (known)
                {
                    continue;
                }
                // Example: @ref has 3 records, cache records 0 and 1 are unknown, and the class
                // came from record 2; position = 3 + 2 = 5. Records 0, 1 and 2 are later appended
                // at 3, 4 and 5, so 5 is right.
                int position = @ref._xmls.Length;
                for (int previous = 0; previous < xsdNumber; previous++)
                    if (!isKnownXsd(@ref, cache._xmls[previous].getFile()))
                        position++;
                classDef.setXsdNumber(position);
                refModels.append(cacheModels.getItem(index));
            }
            // Records with a null file always count as missing, which matches how isKnownXsd
            // counted them for the positions above.
            java.util.Vector missing = new java.util.Vector();
            for (int cacheIndex = 0; cacheIndex < cache._xmls.Length; cacheIndex++)
            {
                bool known = false;
                System.String file = cache._xmls[cacheIndex].getFile();
                if (file != null)
                {
                    for (int refIndex = 0; refIndex < @ref._xmls.Length; refIndex++)
                    {
                        System.String refFile = @ref._xmls[refIndex].getFile();
                        if (refFile != null && refFile == file)
                        {
                            known = true;
                            break;
                        }
                    }
                }
                if (known)
                {
                    continue;
                }
                missing.addElement(cache._xmls[cacheIndex]);
            }
            if (!missing.isEmpty())
            {
                ReplicaParser.Xml[] merged = new ReplicaParser.Xml[@ref._xmls.Length + missing.size()];
                System.Array.Copy(@ref._xmls, 0, merged, 0, @ref._xmls.Length);
                for (int index = 0; index < missing.size(); index++)
                    merged[@ref._xmls.Length + index] = (ReplicaParser.Xml)missing.elementAt(index);
                @ref._xmls = merged;
            }
        }

        /// <summary>
        /// startElement compares namespace URIs and local names, and startPrefixMapping fills the
        /// per-document maps, so the parser reports itself as namespace aware.
        /// </summary>
        public override bool isNamespaceAware()
        {
            return true;
        }

        /// <summary>
        /// Starts with no records; startDocument must run before any element callback, since those
        /// read the current record from _xmlstack.
        /// </summary>
        public ReplicaParser()
        {
            _xmlstack = new ReplicaParser.XmlStack(this);
            this._xmls = new ReplicaParser.Xml[0];
            _importedGlobalNames = new java.util.Hashtable();
        }

        /// <summary>
        /// Frame pushed for an instance element. It holds the Instance being filled and a table
        /// from attribute name to a Vector of raw values; endElement applies them when the instance
        /// element closes.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(33)]
        public class InstanceValues
        {
            private java.util.Hashtable deferInstanceValues;
            private com.quavanex.pprgenericws.pprreplica.Instance instance;
            private ReplicaParser parser;
            public InstanceValues(ReplicaParser parser, com.quavanex.pprgenericws.pprreplica.Instance instance)
            {
                this.parser = parser;
                this.deferInstanceValues = new java.util.Hashtable();
                this.instance = instance;
            }

            public virtual com.quavanex.pprgenericws.pprreplica.Instance getInstance()
            {
                return instance;
            }

            public virtual java.util.Hashtable getInstanceValues()
            {
                return deferInstanceValues;
            }
        }

        /// <summary>
        /// Frame for an attribute element: its name and the value built from text chunks or set to
        /// a child instance. getAttributeValue returns "" when nothing was set, so an empty element
        /// still adds one empty-string value.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(33)]
        public class AttributeValues
        {
            private System.String attributeName;
            private System.Object attributeValue;
            private ReplicaParser parser;
            public AttributeValues(ReplicaParser parser, System.String attributeName)
            {
                this.parser = parser;
                this.attributeName = attributeName;
            }

            public virtual System.String getAttributeName()
            {
                return attributeName;
            }

            public virtual System.Object getAttributeValue()
            {
                return ((attributeValue != null) ? attributeValue : "");
            }

            public virtual void setAttributeValue(System.Object attributeValue)
            {
                this.attributeValue = attributeValue;
            }
        }

        /// <summary>
        /// Per-document record. id, file, provider, version and date describe the document and
        /// survive term. The other fields are parse state created by init and dropped by term,
        /// except pointedInstances, which the root close clears, and the SOAP flag, which term
        /// leaves set.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(33)]
        public class Xml
        {
            private System.String id;
            private System.String file;
            private System.String version;
            private java.util.Date date;
            private System.String provider;
            private java.util.Hashtable namespaces;
            /// <summary>
            /// Frames the open elements build into.
            /// </summary>
            private ReplicaParser.LightStack stackppr;
            /// <summary>
            /// Tokens of the open schema elements; empty outside schema mode.
            /// </summary>
            private ReplicaParser.LightStack stackinst;
            private bool bSchema;
            private bool bAppinfo;
            /// <summary>
            /// Local type name to Vector of AttributeDefs waiting for that type.
            /// </summary>
            private java.util.Hashtable deferAttributeType;
            /// <summary>
            /// Pending top-level type name, extended with tab-separated parts.
            /// </summary>
            private System.String globalName;
            /// <summary>
            /// Entries are Object[3] holding the Instance, the attribute name and the Vector of raw
            /// ids for a shared relationship.
            /// </summary>
            private java.util.Vector deferInstancePointers;
            /// <summary>
            /// Class name to ClassDef declared in this document.
            /// </summary>
            private java.util.Hashtable tabclass;
            /// <summary>
            /// Id to Instance; created on the first id and set to null when the root closes.
            /// </summary>
            private java.util.Hashtable pointedInstances;
            private bool bSoap;
            private ReplicaParser parser;
            public virtual void init()
            {
                namespaces = new java.util.Hashtable();
                stackppr = new ReplicaParser.LightStack();
                stackinst = new ReplicaParser.LightStack();
                bSchema = false;
                bAppinfo = false;
                deferAttributeType = new java.util.Hashtable();
                globalName = null;
                deferInstancePointers = new java.util.Vector();
                tabclass = new java.util.Hashtable();
            }

            public virtual void term()
            {
                namespaces = null;
                stackppr = null;
                stackinst = null;
                bSchema = false;
                bAppinfo = false;
                deferAttributeType = null;
                globalName = null;
                deferInstancePointers = null;
                tabclass = null;
            }

            public virtual System.String getId()
            {
                return id;
            }

            /// <summary>
            /// A null id is ignored, keeping any earlier id and file; otherwise the file name is
            /// derived, e.g. "Parts" gives "Parts.xsd".
            /// </summary>
            public virtual void setId(System.String id)
            {
                if (id != null)
                {
                    this.id = id;
                    file = id + ".xsd";
                }
            }

            public virtual System.String getFile()
            {
                return file;
            }

            public virtual void setFile(System.String file)
            {
                this.file = file;
            }

            public virtual System.String getVersion()
            {
                return version;
            }

            public virtual void setVersion(System.String version)
            {
                this.version = version;
            }

            public virtual java.util.Hashtable getNamespaces()
            {
                return namespaces;
            }

            public virtual ReplicaParser.LightStack getStackppr()
            {
                return stackppr;
            }

            public virtual ReplicaParser.LightStack getStackinst()
            {
                return stackinst;
            }

            public virtual bool isSchema()
            {
                return bSchema;
            }

            public virtual void setSchema(bool bSchema)
            {
                this.bSchema = bSchema;
            }

            public virtual bool isAppInfo()
            {
                return bAppinfo;
            }

            public virtual void setAppInfo(bool bAppinfo)
            {
                this.bAppinfo = bAppinfo;
            }

            public virtual void setDate(java.util.Date date)
            {
                this.date = date;
            }

            public virtual java.util.Date getDate()
            {
                return date;
            }

            public virtual void setProvider(System.String provider)
            {
                this.provider = provider;
            }

            public virtual System.String getProvider()
            {
                return provider;
            }

            /// <summary>
            /// Also publishes the name in the parser's _importedGlobalNames, keyed by the part
            /// before the first tab, so each extension of the same name overwrites the entry. For
            /// example, "Color\tint" is stored under "Color". Null clears only this record's field.
            /// </summary>
            public virtual void setGlobalName(System.String globalName)
            {
                this.globalName = globalName;
                if (globalName != null)
                {
                    int tab = globalName.IndexOf('\t');
                    System.String key = globalName;
                    if (tab >= 0)
                        key = key.Substring(0, (0) + (tab));
                    parser._importedGlobalNames.put(key, globalName);
                }
            }

            public virtual System.String getGlobalName()
            {
                return globalName;
            }

            public virtual java.util.Hashtable getDeferAttributeType()
            {
                return deferAttributeType;
            }

            public virtual java.util.Vector getDeferInstancePointers()
            {
                return deferInstancePointers;
            }

            public virtual java.util.Hashtable getTabClass()
            {
                return tabclass;
            }

            public virtual java.util.Hashtable getPointedInstances()
            {
                return pointedInstances;
            }

            public virtual void setPointedInstances(java.util.Hashtable pointedInstances)
            {
                this.pointedInstances = pointedInstances;
            }

            /// <summary>
            /// Records are equal when both files are null or the files are equal strings; no other
            /// field is compared.
            /// </summary>
            public virtual bool isEqual(System.Object obj)
            {
                if (obj == this)
                    return true;
                if (obj == null || !(obj is ReplicaParser.Xml))
                    return false;
                ReplicaParser.Xml other = (ReplicaParser.Xml)obj;
                if (file == null && other.file != null)
                    return false;
                if (file != null && (file != other.file))
                    return false;
                return true;
            }

            public virtual void setSoapXsd()
            {
                bSoap = true;
            }

            public virtual bool isSoapXsd()
            {
                return bSoap;
            }

            public Xml(ReplicaParser parser)
            {
                this.parser = parser;
            }
        }

        /// <summary>
        /// Stack of Xml records; getCurrentXml casts the top entry, the document being parsed.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(33)]
        public class XmlStack : ReplicaParser.LightStack
        {
            private ReplicaParser parser;
            public virtual ReplicaParser.Xml getCurrentXml()
            {
                return (ReplicaParser.Xml)base.peek();
            }

            public XmlStack(ReplicaParser parser)
            {
                this.parser = parser;
            }
        }

        /// <summary>
        /// Pairs a timestamp with a replica held as an sbyte array.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(33)]
        public class CacheXsd
        {
            public long _timestamp;
            public sbyte[] _binReplica;
            private ReplicaParser parser;
            public CacheXsd(ReplicaParser parser, long timestamp, sbyte[] binReplica)
            {
                this.parser = parser;
                this._timestamp = timestamp;
                this._binReplica = binReplica;
            }
        }

        /// <summary>
        /// Array-backed stack; _cursor is the top index and -1 when empty. elementAt indexes from
        /// the bottom, which startElement and endElement use to reach the frame just below the top.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(40)]
        public class LightStack
        {
            private int _cursor;
            private System.Object[] _elts;
            public virtual System.Object peek()
            {
                return _elts[_cursor];
            }

            /// <summary>
            /// The vacated slot is set to null so the array stops holding the popped object.
            /// </summary>
            public virtual System.Object pop()
            {
                System.Object top = _elts[_cursor];
                _elts[(_cursor--)] = null;
                return top;
            }

            /// <summary>
            /// Capacity doubles when the top slot is the last one, e.g. from 10 to 20 on the
            /// eleventh push.
            /// </summary>
            public virtual void push(System.Object o)
            {
                if (_cursor >= _elts.Length - 1)
                {
                    System.Object[] old = _elts;
                    _elts = new System.Object[old.Length * 2];
                    System.Array.Copy(old, 0, _elts, 0, old.Length);
                }
                _elts[++_cursor] = o;
            }

            public virtual bool isEmpty()
            {
                return (_cursor == -1);
            }

            public virtual int size()
            {
                return _cursor + 1;
            }

            public virtual System.Object elementAt(int i)
            {
                return _elts[i];
            }

            [com.ms.vjsharp.cor.JavaFlags(0)]
            public LightStack()
            {
                _cursor = -1;
                this._elts = new System.Object[10];
            }
        }
    }
}
