// Replacement of the Visual J# runtime: the org.w3c.dom interfaces and the org.xml.sax API.
using Sys = global::System;

namespace org.w3c.dom
{
    public interface Node
    {
        public const short ELEMENT_NODE = 1, ATTRIBUTE_NODE = 2, TEXT_NODE = 3, CDATA_SECTION_NODE = 4,
            ENTITY_REFERENCE_NODE = 5, ENTITY_NODE = 6, PROCESSING_INSTRUCTION_NODE = 7, COMMENT_NODE = 8,
            DOCUMENT_NODE = 9, DOCUMENT_TYPE_NODE = 10, DOCUMENT_FRAGMENT_NODE = 11, NOTATION_NODE = 12;
        string getNodeName();
        string getNodeValue();
        void setNodeValue(string v);
        short getNodeType();
        Node getParentNode();
        NodeList getChildNodes();
        Node getFirstChild();
        Node getLastChild();
        Node getPreviousSibling();
        Node getNextSibling();
        NamedNodeMap getAttributes();
        Document getOwnerDocument();
        Node insertBefore(Node newChild, Node refChild);
        Node replaceChild(Node newChild, Node oldChild);
        Node removeChild(Node oldChild);
        Node appendChild(Node newChild);
        bool hasChildNodes();
        Node cloneNode(bool deep);
        string getNamespaceURI();
        string getLocalName();
        string getPrefix();
    }
    public interface NodeList { Node item(int index); int getLength(); }
    public interface NamedNodeMap
    {
        Node getNamedItem(string name); Node setNamedItem(Node n); Node removeNamedItem(string name);
        Node item(int index); int getLength();
    }
    public interface CharacterData : Node { string getData(); void setData(string d); int getLength(); void appendData(string d); }
    public interface Text : CharacterData { }
    public interface Comment : CharacterData { }
    public interface CDATASection : Text { }
    public interface Attr : Node { string getName(); string getValue(); void setValue(string v); bool getSpecified(); Element getOwnerElement(); }
    public interface Element : Node
    {
        string getTagName(); string getAttribute(string name); void setAttribute(string name, string value);
        void removeAttribute(string name); Attr getAttributeNode(string name); NodeList getElementsByTagName(string name);
        bool hasAttribute(string name);
    }
    public interface ProcessingInstruction : Node { string getTarget(); string getData(); void setData(string d); }
    public interface EntityReference : Node { }
    public interface Entity : Node { string getPublicId(); string getSystemId(); string getNotationName(); }
    public interface DocumentType : Node { string getName(); string getPublicId(); string getSystemId(); string getInternalSubset(); }
    public interface DocumentFragment : Node { }
    public interface Document : Node
    {
        DocumentType getDoctype(); Element getDocumentElement(); Element createElement(string tagName);
        Element createElementNS(string uri, string qualifiedName);
        Text createTextNode(string data); Comment createComment(string data); CDATASection createCDATASection(string data);
        ProcessingInstruction createProcessingInstruction(string target, string data); Attr createAttribute(string name);
        EntityReference createEntityReference(string name); DocumentFragment createDocumentFragment();
        NodeList getElementsByTagName(string tagname); Node importNode(Node n, bool deep);
    }

    public class DOMException : java.lang.RuntimeException
    {
        public const short INDEX_SIZE_ERR = 1, HIERARCHY_REQUEST_ERR = 3, WRONG_DOCUMENT_ERR = 4, INVALID_CHARACTER_ERR = 5,
            NO_MODIFICATION_ALLOWED_ERR = 7, NOT_FOUND_ERR = 8, NOT_SUPPORTED_ERR = 9, INUSE_ATTRIBUTE_ERR = 10, NAMESPACE_ERR = 14;
        public short code;
        public DOMException(short code, string message) : base(message) { this.code = code; }
    }
}

namespace org.xml.sax
{
    public class SAXException : java.lang.Exception
    {
        private readonly java.lang.Exception exception;
        public SAXException(string message) : base(message) { }
        public SAXException(java.lang.Exception e) : base(e?.ToString(), e) { exception = e; }
        public SAXException(string message, java.lang.Exception e) : base(message, e) { exception = e; }
        public virtual java.lang.Exception getException() => exception;
        public override string getMessage() { string m = base.getMessage(); return m == null && exception != null ? exception.getMessage() : m; }
        public override string ToString() => exception != null && base.getMessage() == null ? exception.ToString() : base.ToString();
    }
    public class SAXNotRecognizedException : SAXException { public SAXNotRecognizedException(string m) : base(m) { } }
    public class SAXNotSupportedException : SAXException { public SAXNotSupportedException(string m) : base(m) { } }

    public class SAXParseException : SAXException
    {
        private readonly string publicId, systemId; private readonly int line, column;
        public SAXParseException(string message, Locator locator) : base(message)
        {
            if (locator != null) { publicId = locator.getPublicId(); systemId = locator.getSystemId(); line = locator.getLineNumber(); column = locator.getColumnNumber(); }
            else { line = column = -1; }
        }
        public SAXParseException(string message, string publicId, string systemId, int lineNumber, int columnNumber) : base(message)
        { this.publicId = publicId; this.systemId = systemId; line = lineNumber; column = columnNumber; }
        public SAXParseException(string message, string publicId, string systemId, int lineNumber, int columnNumber, java.lang.Exception e) : base(message, e)
        { this.publicId = publicId; this.systemId = systemId; line = lineNumber; column = columnNumber; }
        public virtual string getPublicId() => publicId;
        public virtual string getSystemId() => systemId;
        public virtual int getLineNumber() => line;
        public virtual int getColumnNumber() => column;
    }

    public interface Locator { string getPublicId(); string getSystemId(); int getLineNumber(); int getColumnNumber(); }
    public interface ErrorHandler { void warning(SAXParseException e); void error(SAXParseException e); void fatalError(SAXParseException e); }
    public interface EntityResolver { InputSource resolveEntity(string publicId, string systemId); }
    public interface DTDHandler
    {
        void notationDecl(string name, string publicId, string systemId);
        void unparsedEntityDecl(string name, string publicId, string systemId, string notationName);
    }
    public interface AttributeList { int getLength(); string getName(int i); string getType(int i); string getValue(int i); string getType(string name); string getValue(string name); }
    public interface Attributes
    {
        int getLength(); string getURI(int i); string getLocalName(int i); string getQName(int i); string getType(int i);
        string getValue(int i); int getIndex(string qName); string getType(string qName); string getValue(string qName);
        string getValue(string uri, string localName);
    }
    public interface DocumentHandler
    {
        void setDocumentLocator(Locator l); void startDocument(); void endDocument();
        void startElement(string name, AttributeList atts); void endElement(string name);
        void characters(char[] ch, int start, int length); void ignorableWhitespace(char[] ch, int start, int length);
        void processingInstruction(string target, string data);
    }
    public interface ContentHandler
    {
        void setDocumentLocator(Locator l); void startDocument(); void endDocument();
        void startPrefixMapping(string prefix, string uri); void endPrefixMapping(string prefix);
        void startElement(string uri, string localName, string qName, Attributes atts); void endElement(string uri, string localName, string qName);
        void characters(char[] ch, int start, int length); void ignorableWhitespace(char[] ch, int start, int length);
        void processingInstruction(string target, string data); void skippedEntity(string name);
    }

    public class InputSource
    {
        private string publicId, systemId, encoding; private java.io.InputStream byteStream; private java.io.Reader characterStream;
        public InputSource() { }
        public InputSource(string systemId) { this.systemId = systemId; }
        public InputSource(java.io.InputStream byteStream) { this.byteStream = byteStream; }
        public InputSource(java.io.Reader characterStream) { this.characterStream = characterStream; }
        public virtual void setPublicId(string id) => publicId = id;
        public virtual string getPublicId() => publicId;
        public virtual void setSystemId(string id) => systemId = id;
        public virtual string getSystemId() => systemId;
        public virtual void setByteStream(java.io.InputStream s) => byteStream = s;
        public virtual java.io.InputStream getByteStream() => byteStream;
        public virtual void setEncoding(string e) => encoding = e;
        public virtual string getEncoding() => encoding;
        public virtual void setCharacterStream(java.io.Reader r) => characterStream = r;
        public virtual java.io.Reader getCharacterStream() => characterStream;
    }
}
