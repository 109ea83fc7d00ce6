// Replacement of the Xerces parser, which can't be had: org.apache.xerces.dom.DocumentImpl, a DOM document over a System.Xml document.
using X = global::System.Xml;
using DOMException = org.w3c.dom.DOMException;

namespace org.apache.xerces.dom
{
    public class DocumentImpl : NodeImpl, org.w3c.dom.Document
    {
        private readonly X.XmlDocument doc;

        /// <summary>An empty document, with no root element.</summary>
        public DocumentImpl() : this(new X.XmlDocument { XmlResolver = null }) { }
        internal DocumentImpl(X.XmlDocument doc) : base(doc) { this.doc = doc; }

        public virtual org.w3c.dom.DocumentType getDoctype() => (org.w3c.dom.DocumentType)wrap(doc.DocumentType);
        public virtual org.w3c.dom.Element getDocumentElement() => (org.w3c.dom.Element)wrap(doc.DocumentElement);
        public virtual org.w3c.dom.Element createElement(string tagName) => (org.w3c.dom.Element)wrap(checkName(() => doc.CreateElement(tagName)));
        public virtual org.w3c.dom.Element createElementNS(string uri, string qualifiedName) => (org.w3c.dom.Element)wrap(checkName(() => doc.CreateElement(qualifiedName, uri ?? "")));
        public virtual org.w3c.dom.Text createTextNode(string data) => (org.w3c.dom.Text)wrap(doc.CreateTextNode(data));
        public virtual org.w3c.dom.Comment createComment(string data) => (org.w3c.dom.Comment)wrap(doc.CreateComment(data));
        public virtual org.w3c.dom.CDATASection createCDATASection(string data) => (org.w3c.dom.CDATASection)wrap(doc.CreateCDataSection(data));
        public virtual org.w3c.dom.ProcessingInstruction createProcessingInstruction(string target, string data) =>
            (org.w3c.dom.ProcessingInstruction)wrap(checkName(() => doc.CreateProcessingInstruction(target, data)));
        public virtual org.w3c.dom.Attr createAttribute(string name) => (org.w3c.dom.Attr)wrap(checkName(() => doc.CreateAttribute(name)));
        public virtual org.w3c.dom.EntityReference createEntityReference(string name) => (org.w3c.dom.EntityReference)wrap(checkName(() => doc.CreateEntityReference(name)));
        public virtual org.w3c.dom.DocumentFragment createDocumentFragment() => (org.w3c.dom.DocumentFragment)wrap(doc.CreateDocumentFragment());
        public virtual org.w3c.dom.NodeList getElementsByTagName(string tagname) => new NodeListImpl(doc.GetElementsByTagName(tagname));

        public virtual org.w3c.dom.Node importNode(org.w3c.dom.Node n, bool deep)
        {
            X.XmlNode source = unwrap(n);
            if (source is X.XmlDocument || source is X.XmlDocumentType)
                throw new DOMException(DOMException.NOT_SUPPORTED_ERR, "A " + n.getNodeName() + " node can't be imported.");
            return wrap(doc.ImportNode(source, deep));
        }
    }
}
