// Replacement of the Xerces parser, which can't be had: org.apache.xerces.parsers.SAXParser, SAX 1 and SAX 2 events over System.Xml.
using G = global::System.Collections.Generic;
using X = global::System.Xml;
using org.xml.sax;

namespace org.apache.xerces.parsers
{
    /// <summary>
    /// Reports a document to a SAX 2 ContentHandler and a SAX 1 DocumentHandler, either or both.
    /// With namespaces on, elements and attributes carry their namespace and local name, and the
    /// xmlns attributes become prefix mappings (kept among the attributes with namespace-prefixes
    /// on). Comments and the DTD are not reported; all whitespace goes to characters, as a parser
    /// without the DTD's content models reports it.
    /// </summary>
    public class SAXParser : XMLParser
    {
        internal const string NAMESPACE_PREFIXES = "http://xml.org/sax/features/namespace-prefixes";
        private const string XMLNS_URI = "http://www.w3.org/2000/xmlns/";

        private ContentHandler contentHandler;
        private DocumentHandler documentHandler;
        private bool namespaces, namespacePrefixes;
        private readonly G.Stack<G.List<string>> prefixScopes = new G.Stack<G.List<string>>();

        public SAXParser()
        {
            addFeature(NAMESPACE_PREFIXES, false);
        }

        public virtual void setContentHandler(ContentHandler handler) => contentHandler = handler;
        public virtual void setDocumentHandler(DocumentHandler handler) => documentHandler = handler;
        public virtual void setFeature(string featureId, bool state) => setFeature0(featureId, state);
        public virtual bool getFeature(string featureId) => getFeature0(featureId);

        /// <summary>No property is supported.</summary>
        public virtual void setProperty(string propertyId, object value) => throw new SAXNotRecognizedException(propertyId);
        public virtual object getProperty(string propertyId) => throw new SAXNotRecognizedException(propertyId);

        public virtual void parse(InputSource input)
        {
            namespaces = getFeature0(NAMESPACES);
            namespacePrefixes = getFeature0(NAMESPACE_PREFIXES);
            prefixScopes.Clear();
            parseInput(input);
        }

        internal override void startDocument()
        {
            Locator locator = new LocatorImpl(this);
            contentHandler?.setDocumentLocator(locator);
            documentHandler?.setDocumentLocator(locator);
            contentHandler?.startDocument();
            documentHandler?.startDocument();
        }

        internal override void endDocument()
        {
            contentHandler?.endDocument();
            documentHandler?.endDocument();
        }

        internal override void node(X.XmlReader r)
        {
            switch (r.NodeType)
            {
                case X.XmlNodeType.Element:
                {
                    var attributes = new AttributesImpl();
                    var attributeList = new AttributesImpl();
                    G.List<string> prefixes = null;
                    if (r.MoveToFirstAttribute())
                    {
                        do
                        {
                            attributeList.add("", "", r.Name, r.Value);
                            if (namespaces && r.NamespaceURI == XMLNS_URI)
                            {
                                string prefix = r.Prefix == "xmlns" ? r.LocalName : "";
                                (prefixes ??= new G.List<string>()).Add(prefix);
                                contentHandler?.startPrefixMapping(prefix, r.Value);
                                if (!namespacePrefixes) continue;
                            }
                            // With namespace-prefixes on, a kept xmlns attribute gets the xmlns
                            // namespace URI and its local name here. Xerces, with the SAX feature
                            // xmlns-uris off as by default, gives it an empty URI and local name.
                            attributes.add(namespaces ? r.NamespaceURI : "", namespaces ? r.LocalName : "", r.Name, r.Value);
                        }
                        while (r.MoveToNextAttribute());
                        r.MoveToElement();
                    }
                    bool empty = r.IsEmptyElement;
                    contentHandler?.startElement(namespaces ? r.NamespaceURI : "", namespaces ? r.LocalName : "", r.Name, attributes);
                    documentHandler?.startElement(r.Name, attributeList);
                    if (empty) endElement(r, prefixes);
                    else prefixScopes.Push(prefixes);
                    break;
                }
                case X.XmlNodeType.EndElement:
                    endElement(r, prefixScopes.Pop());
                    break;
                case X.XmlNodeType.Text:
                case X.XmlNodeType.CDATA:
                case X.XmlNodeType.Whitespace:
                case X.XmlNodeType.SignificantWhitespace:
                    // Whitespace around the root element is no content.
                    if (r.Depth == 0) break;
                    char[] chars = r.Value.ToCharArray();
                    contentHandler?.characters(chars, 0, chars.Length);
                    documentHandler?.characters(chars, 0, chars.Length);
                    break;
                case X.XmlNodeType.ProcessingInstruction:
                    contentHandler?.processingInstruction(r.Name, r.Value);
                    documentHandler?.processingInstruction(r.Name, r.Value);
                    break;
            }
        }

        private void endElement(X.XmlReader r, G.List<string> prefixes)
        {
            contentHandler?.endElement(namespaces ? r.NamespaceURI : "", namespaces ? r.LocalName : "", r.Name);
            documentHandler?.endElement(r.Name);
            if (prefixes != null)
                foreach (string prefix in prefixes) contentHandler?.endPrefixMapping(prefix);
        }

        private sealed class LocatorImpl : Locator
        {
            private readonly XMLParser parser;
            internal LocatorImpl(XMLParser parser) { this.parser = parser; }
            public string getPublicId() => parser.publicId;
            public string getSystemId() => parser.systemId;
            public int getLineNumber() => parser.line;
            public int getColumnNumber() => parser.column;
        }

        /// <summary>The attributes of one element, as SAX 2 Attributes and as a SAX 1 AttributeList.</summary>
        private sealed class AttributesImpl : Attributes, AttributeList
        {
            private readonly G.List<string[]> items = new G.List<string[]>();
            internal void add(string uri, string localName, string qName, string value) => items.Add(new[] { uri, localName, qName, value });

            private string field(int i, int f) => i >= 0 && i < items.Count ? items[i][f] : null;
            public int getLength() => items.Count;
            public string getURI(int i) => field(i, 0);
            public string getLocalName(int i) => field(i, 1);
            public string getQName(int i) => field(i, 2);
            public string getName(int i) => field(i, 2);
            public string getValue(int i) => field(i, 3);
            /// <summary>The DTD's attribute types are not known: every attribute is CDATA.</summary>
            public string getType(int i) => i >= 0 && i < items.Count ? "CDATA" : null;
            public int getIndex(string qName) => items.FindIndex(a => a[2] == qName);
            public string getType(string qName) => getType(getIndex(qName));
            public string getValue(string qName) => getValue(getIndex(qName));
            public string getValue(string uri, string localName) => getValue(items.FindIndex(a => a[0] == uri && a[1] == localName));
        }
    }
}
