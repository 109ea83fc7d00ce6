/*
 * Turns one or more WSDL files into a web service model. parse loads each file as XML, strips the
 * WS-I conformance-claim elements and reads the result as a ServiceDescription. processTypes then
 * gathers that file's schema types and elements into a qualified-name map, and a WSDLFactory is
 * built over this map and the shared namespace-to-package map. Each port type becomes an interface
 * through processInterface, and the interfaces from all inputs go into the model created by the
 * last factory. The static lookup helpers find messages, operation bindings and port types by
 * local name only.
 */
using System;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using com.quavanex.catjsystem;
using System.Collections;
using javax.xml.@namespace;
using com.ms.vjsharp.lang;
using System.Xml.Serialization;
using com.quavanex.catjwsinfra.catjwsitools.model;
using com.quavanex.catjwsinfra.catjwsitools.frontend;
using System.Resources;
using java.util;
using ArrayList = java.util.ArrayList;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl {
    public partial class WSDLFrontend : FrontendBase {
        /// <summary>
        /// Replaced for every input file, so after parse it holds the last file's factory, which is
        /// the one that creates the model.
        /// </summary>
        public WSDLFactory _factory;
        /// <summary>
        /// Selects OperationInput messages in getPartsForMessage and getPartNamesForMessage;
        /// OUTPUT_KIND selects OperationOutput.
        /// </summary>
        private const int INPUT_KIND = 0;
        private const int OUTPUT_KIND = 1;

        /// <summary>
        /// Created once in the constructor and handed to each WSDLFactory, so all input files of a
        /// parse call, and later calls on the same instance, share one map.
        /// </summary>
        public Map _namespacePackageMap;
        /// <summary>
        /// Keyed by the QName of a primitive, array or untyped replica type and valued by the fully
        /// qualified name of the matching holder class; rebuilt on every parse call.
        /// </summary>
        public Map _qnameToHolderMap;
        public String _user;
        public String _password;
        /// <summary>
        /// Set in the static constructor; each trace call checks isActivated first, so message
        /// strings are built only when tracing is on.
        /// </summary>
        public static readonly CATTrace _trace;

        /// @roseuid 4102EFFB0040
        public WSDLFrontend(FrontendSpec spec)
            : base(spec) {
            _namespacePackageMap = new HashMap();
        }

        /// @roseuid 40F374A602E8
        /// @exception com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException
        public override IModel parse(String[] inputs) {
            // Collects interfaces across all inputs; being a set, it keeps one copy of interfaces
            // that compare equal.
            Set interfaces = new HashSet();
            _qnameToHolderMap = new HashMap();
            _qnameToHolderMap.put(IType.BOOLEAN_QNAME, "com.quavanex.catjwsinfra.catjwsitype.BooleanHolder");
            _qnameToHolderMap.put(IType.BYTE_QNAME, "com.quavanex.catjwsinfra.catjwsitype.ByteHolder");
            _qnameToHolderMap.put(IType.SHORT_QNAME, "com.quavanex.catjwsinfra.catjwsitype.ShortHolder");
            _qnameToHolderMap.put(IType.INT_QNAME, "com.quavanex.catjwsinfra.catjwsitype.IntHolder");
            _qnameToHolderMap.put(IType.LONG_QNAME, "com.quavanex.catjwsinfra.catjwsitype.LongHolder");
            _qnameToHolderMap.put(IType.FLOAT_QNAME, "com.quavanex.catjwsinfra.catjwsitype.FloatHolder");
            _qnameToHolderMap.put(IType.DOUBLE_QNAME, "com.quavanex.catjwsinfra.catjwsitype.DoubleHolder");
            _qnameToHolderMap.put(IType.STRING_QNAME, "com.quavanex.catjwsinfra.catjwsitype.StringHolder");
            _qnameToHolderMap.put(IType.DATETYPE_QNAME, "com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarHolder");

            _qnameToHolderMap.put(IArrayType.BOOLEANARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.BooleanArrayHolder");
            _qnameToHolderMap.put(IArrayType.BYTEARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder");
            _qnameToHolderMap.put(IArrayType.SHORTARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.ShortArrayHolder");
            _qnameToHolderMap.put(IArrayType.INTARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.IntArrayHolder");
            _qnameToHolderMap.put(IArrayType.LONGARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.LongArrayHolder");
            _qnameToHolderMap.put(IArrayType.FLOATARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.FloatArrayHolder");
            _qnameToHolderMap.put(IArrayType.DOUBLEARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.DoubleArrayHolder");
            _qnameToHolderMap.put(IArrayType.STRINGARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder");
            _qnameToHolderMap.put(IArrayType.DATETIMEARRAY_QNAME, "com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarArrayHolder");
            _qnameToHolderMap.put(IReplicaType.UNTYPED_QNAME, "com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder");
            // Overwritten by each input, so the model carries the documentation of the last file.
            String description = null;
            for (int i = 0; i < inputs.Length; i++) {
                try {
                    System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                    XmlTextReader reader = new XmlTextReader(inputs[i]);
                    // DTDs are refused, so a file with a DOCTYPE fails to load and is reported
                    // through the catch below.
                    reader.ProhibitDtd = true;
                    document.Load(reader);
                    // Matches every element in the WS-I conformance-claim namespace, at any depth.
                    XmlNodeList elements = document.GetElementsByTagName("*", "http://ws-i.org/schemas/conformanceClaim/");
                    System.Collections.IEnumerator it = elements.GetEnumerator();
                    // The list from GetElementsByTagName is live, so nodes are copied out first
                    // and removed in a second loop rather than during enumeration.
                    List nodesToRemove = new ArrayList();
                    while (it.MoveNext()) {
                        XmlElement elt = (XmlElement)it.Current;
                        nodesToRemove.add(elt);
                    }
                    for (int j = 0, jSz = nodesToRemove.size(); j < jSz; j++) {
                        XmlElement elt = (XmlElement)nodesToRemove.get(j);
                        elt.ParentNode.RemoveChild(elt);
                    }
                    // Reads the edited DOM rather than the file, so the removed claim elements
                    // never reach the ServiceDescription.
                    ServiceDescription serviceDescription = ServiceDescription.Read(new XmlNodeReader(document));
                    // The input path, as a Uri, is handed to SchemaResolver for use when the
                    // schemas are compiled.
                    Map qnameToObject = processTypes(serviceDescription, new Uri(inputs[i]));
                    _factory = new WSDLFactory(qnameToObject, _namespacePackageMap);
                    // get the model description
                    description = serviceDescription.Documentation;
                    // get the interfaces
                    PortTypeCollection portTypes = serviceDescription.PortTypes;
                    for (int j = 0; j < portTypes.Count; j++) {
                        PortType portType = portTypes[j];
                        interfaces.add(this.processInterface(portType));
                    }
                }
                catch (System.Exception cause) {
                    // Any failure for a file, in loading, reading or modelling, aborts the whole
                    // call and names that file; no model is returned for earlier inputs.
                    throw new MsFrontendException("Error while processing " + inputs[i], cause);
                }
            }
            // The model gets a fixed name and the interfaces of every input.
            return _factory.createModel(new QName("Default model"), description, null, interfaces);
        }


        /// <summary>
        /// Compiles each schema of the WSDL types section and returns one map from QName to
        /// XmlSchemaType or XmlSchemaElement. Types and elements share that map, so an element with
        /// a type's qualified name replaces it, and a later schema replaces an earlier one on a
        /// duplicate name.
        /// </summary>
        private Map processTypes(ServiceDescription description, Uri baseUri) {
            Map qnameToObject = new HashMap();
            Types types = description.Types;
            XmlSchemas schemas = types.Schemas;
            XmlQualifiedName qualifiedName;
            XmlSchemaType schemaType;
            XmlSchemaElement schemaElement;
            XmlSchemaObjectTable table;
            for (int i = 0; i < schemas.Count; i++) {
                XmlSchema schema = schemas[i];
                // Compiling fills the SchemaTypes and Elements tables read below; errors go to
                // XmlValidationEvent instead of being thrown.
                schema.Compile(new ValidationEventHandler(this.XmlValidationEvent), new SchemaResolver(baseUri));
                // Prints the compile flag to standard output for every schema, whatever the trace
                // switch says.
                java.lang.System.@out.println(schema.IsCompiled);
                table = schema.SchemaTypes;
                IDictionaryEnumerator enumerator = table.GetEnumerator();
                while (enumerator.MoveNext()) {
                    DictionaryEntry entry = enumerator.Entry;
                    qualifiedName = (XmlQualifiedName)entry.Key;
                    // Types in namespaces starting with "urn:com:quavanex:plmdataset:" are skipped;
                    // the trailing colon means a namespace exactly equal to that prefix without it
                    // is kept.
                    if (!(qualifiedName.Namespace.StartsWith("urn:com:quavanex:plmdataset" + ':', StringComparison.Ordinal))) {
                        schemaType = (XmlSchemaType)entry.Value;
                        qnameToObject.put(WSDLFrontend.XmlQualifiedNameToQName(qualifiedName), schemaType);
                        if (WSDLFrontend._trace.isActivated()) WSDLFrontend._trace.println("Detected type: " + qualifiedName + " defined by:\n" + schemaType);
                    }
                }
                table = schema.Elements;
                enumerator = table.GetEnumerator();
                while (enumerator.MoveNext()) {
                    DictionaryEntry entry = enumerator.Entry;
                    qualifiedName = (XmlQualifiedName)entry.Key;
                    // Same namespace filter as for types above.
                    if (!(qualifiedName.Namespace.StartsWith("urn:com:quavanex:plmdataset" + ':', StringComparison.Ordinal))) {
                        schemaElement = (XmlSchemaElement)entry.Value;
                        qnameToObject.put(WSDLFrontend.XmlQualifiedNameToQName(qualifiedName), schemaElement);
                        if (WSDLFrontend._trace.isActivated()) WSDLFrontend._trace.println("Detected element: " + qualifiedName + " defined by:\n" + schemaElement);
                    }
                }
            }
            return qnameToObject;
        }

        /// @roseuid 426616F902B0
        public override void XmlValidationEvent(System.Object sender, System.Xml.Schema.ValidationEventArgs e) {
            // Only traces, so schema errors and warnings never stop compilation.
            if (WSDLFrontend._trace.isActivated()) WSDLFrontend._trace.println("XmlValidationEvent: " + e);
        }

        /// @roseuid 41CEEB81004B
        private Map getPartNamesForMessage(Operation operation, int operationKind) {
            // Maps part name to MessagePart; empty when the operation has no message of the
            // requested kind, and a repeated part name keeps the last part.
            Map partMap = new HashMap();
            MessagePartCollection parts = this.getPartsForMessage(operation, operationKind);
            if (parts != null) {
                for (int i = 0; i < parts.Count; i++) {
                    MessagePart part = parts[i];
                    partMap.put(part.Name, part);
                }
            }
            return partMap;
        }

        /// @roseuid 41CEEB810060
        private MessagePartCollection getPartsForMessage(Operation operation, int operationKind) {
            MessagePartCollection result = null;
            if (operation != null) {
                OperationMessageCollection messages = operation.Messages;
                // Takes the first input or output message matching operationKind, then resolves
                // its message name in the ServiceDescription owning the operation's port type;
                // null when operation is null or none match.
                for (int i = 0; i < messages.Count; i++)  {
                    OperationMessage message = messages[i];
                    if ((operationKind == WSDLFrontend.INPUT_KIND && message is OperationInput) ||
                        (operationKind == WSDLFrontend.OUTPUT_KIND && message is OperationOutput)) {
                        Message msg = getMessage(message.Message, operation.PortType.ServiceDescription);
                        result = msg.Parts;
                        break;
                    }
                }
            }
            return result;
        }

        public static QName XmlQualifiedNameToQName(XmlQualifiedName name) {
            // Null passes through as null; otherwise namespace and local name are copied into a
            // new QName.
            return (name != null) ? new QName(name.Namespace, name.Name) : null;
        }

        private static Message getMessage(XmlQualifiedName qname, ServiceDescription description) {
            // Compares local names only, with case-sensitive Equals, so a same-named message from
            // another namespace also matches; the first match wins, null if none.
            System.String messageName = qname.Name;
            MessageCollection messages = description.Messages;
            for (int i = 0; i < messages.Count; i++) {
                Message message = messages[i];
                if (message.Name.Equals(messageName)) return message;
            }
            return null;
        }

        /// <summary>
        /// Scans every operation of every binding and returns the first whose name equals the local
        /// name of qname, or null.
        /// </summary>
        private static OperationBinding getOperationBinding(XmlQualifiedName qname, ServiceDescription description) {
            System.String bindingName = qname.Name;
            BindingCollection bindings = description.Bindings;
            for (int i = 0; i < bindings.Count; i++) {
                Binding binding = bindings[i];
                OperationBindingCollection operations = binding.Operations;
                for (int j = 0; j < operations.Count; j++) {
                    OperationBinding operation = operations[j];
                    if (operation.Name.Equals(bindingName)) return operation;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first port type whose name equals the local part of qname, ignoring its
        /// namespace, or null.
        /// </summary>
        private static PortType getPortType(XmlQualifiedName qname, ServiceDescription description) {
            System.String portname = qname.Name;
            PortTypeCollection ports = description.PortTypes;
            for (int i = 0; i < ports.Count; i++) {
                PortType port = ports[i];
                if (port.Name.Equals(portname)) return port;
            }
            return null;
        }

        private static System.String styleToString(SoapBindingStyle style) {
            if (style.Equals(SoapBindingStyle.Document)) return "document";
            if (style.Equals(SoapBindingStyle.Rpc)) return "rpc";
            // Any other value, such as SoapBindingStyle.Default, maps to default.
            return "default";
        }

        /// @roseuid 42775DDD02BB
        public static System.String toDescription(XmlNode[] documentations) {
            java.lang.StringBuffer description = new java.lang.StringBuffer();
            if (documentations != null) {
                List syllables = new ArrayList();
                for (int i = 0; i < documentations.Length; i++) syllables.add(documentations[i]);

                while (syllables.size() > 0) {
                    XmlNode node = (XmlNode)syllables.remove(0);
                    if (node.NodeType.Equals(XmlNodeType.Text)) {
                        XmlText text = (XmlText)node;
                        System.String data = text.Data;
                        // Splitting on whitespace and rejoining with one space collapses runs of
                        // spaces and line breaks within one text node; no space is added between
                        // text nodes, so texts "Returns the" and " id" give "Returns theid".
                        java.util.StringTokenizer st = new java.util.StringTokenizer(data);
                        while (st.hasMoreTokens()) {
                            description.append(st.nextToken());
                            if (st.hasMoreTokens()) description.append(" ");
                        }
                    }
                    XmlNodeList list = node.ChildNodes;
                    for (int i = 0, isz = list.Count; i < isz; i++) syllables.add(list.Item(i));
                }
            }
            // A null array gives an empty string.
            return description.ToString();
        }

        // ctor
        static WSDLFrontend() {
            // Runs before any instance exists, so _trace is set before the first trace check.
            WSDLFrontend._trace = CATTrace.getTrace("CATJWSDLMsImpl_Trace");
        }
    }
}
