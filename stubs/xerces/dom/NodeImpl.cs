// Replacement of the Xerces parser, which can't be had: the org.w3c.dom node implementation, each node over one System.Xml node.
using Sys = global::System;
using X = global::System.Xml;
using DOMException = org.w3c.dom.DOMException;

namespace org.apache.xerces.dom
{
    /// <summary>
    /// A DOM node over a System.Xml node. Each System.Xml node has one wrapper only, so the same
    /// node reached by two paths is the same object.
    /// </summary>
    public abstract class NodeImpl : org.w3c.dom.Node
    {
        private static readonly Sys.Runtime.CompilerServices.ConditionalWeakTable<X.XmlNode, NodeImpl> wrappers = new();
        internal readonly X.XmlNode node;

        internal NodeImpl(X.XmlNode node)
        {
            this.node = node;
            wrappers.AddOrUpdate(node, this);
        }

        internal static NodeImpl wrap(X.XmlNode n)
        {
            if (n == null) return null;
            if (wrappers.TryGetValue(n, out NodeImpl w)) return w;
            switch (n.NodeType)
            {
                case X.XmlNodeType.Element: return new ElementImpl((X.XmlElement)n);
                case X.XmlNodeType.Attribute: return new AttrImpl((X.XmlAttribute)n);
                case X.XmlNodeType.Text:
                case X.XmlNodeType.Whitespace:
                case X.XmlNodeType.SignificantWhitespace: return new TextImpl((X.XmlCharacterData)n);
                case X.XmlNodeType.CDATA: return new CDATASectionImpl((X.XmlCDataSection)n);
                case X.XmlNodeType.Comment: return new CommentImpl((X.XmlComment)n);
                case X.XmlNodeType.ProcessingInstruction: return new ProcessingInstructionImpl((X.XmlProcessingInstruction)n);
                case X.XmlNodeType.EntityReference: return new EntityReferenceImpl((X.XmlEntityReference)n);
                case X.XmlNodeType.DocumentType: return new DocumentTypeImpl((X.XmlDocumentType)n);
                case X.XmlNodeType.DocumentFragment: return new DocumentFragmentImpl((X.XmlDocumentFragment)n);
                case X.XmlNodeType.Document: return new DocumentImpl((X.XmlDocument)n);
                default: throw new DOMException(DOMException.NOT_SUPPORTED_ERR, "No DOM node for " + n.NodeType);
            }
        }

        internal static X.XmlNode unwrap(org.w3c.dom.Node n)
        {
            if (n == null) return null;
            if (n is NodeImpl i) return i.node;
            throw new DOMException(DOMException.WRONG_DOCUMENT_ERR, "The node belongs to another DOM implementation.");
        }

        internal X.XmlDocument document => node as X.XmlDocument ?? node.OwnerDocument;

        public virtual string getNodeName() => node.Name;
        public virtual string getNodeValue() => node.Value;
        public virtual void setNodeValue(string v)
        {
            // Nodes whose value is null by definition ignore the call.
            if (node.Value != null) node.Value = v;
        }
        public virtual short getNodeType() => node.NodeType switch
        {
            X.XmlNodeType.Element => org.w3c.dom.Node.ELEMENT_NODE,
            X.XmlNodeType.Attribute => org.w3c.dom.Node.ATTRIBUTE_NODE,
            X.XmlNodeType.CDATA => org.w3c.dom.Node.CDATA_SECTION_NODE,
            X.XmlNodeType.EntityReference => org.w3c.dom.Node.ENTITY_REFERENCE_NODE,
            X.XmlNodeType.ProcessingInstruction => org.w3c.dom.Node.PROCESSING_INSTRUCTION_NODE,
            X.XmlNodeType.Comment => org.w3c.dom.Node.COMMENT_NODE,
            X.XmlNodeType.Document => org.w3c.dom.Node.DOCUMENT_NODE,
            X.XmlNodeType.DocumentType => org.w3c.dom.Node.DOCUMENT_TYPE_NODE,
            X.XmlNodeType.DocumentFragment => org.w3c.dom.Node.DOCUMENT_FRAGMENT_NODE,
            _ => org.w3c.dom.Node.TEXT_NODE
        };
        public virtual org.w3c.dom.Node getParentNode() => wrap(node.ParentNode);
        public virtual org.w3c.dom.NodeList getChildNodes() => new NodeListImpl(node.ChildNodes);
        public virtual org.w3c.dom.Node getFirstChild() => wrap(node.FirstChild);
        public virtual org.w3c.dom.Node getLastChild() => wrap(node.LastChild);
        public virtual org.w3c.dom.Node getPreviousSibling() => wrap(node.PreviousSibling);
        public virtual org.w3c.dom.Node getNextSibling() => wrap(node.NextSibling);
        public virtual org.w3c.dom.NamedNodeMap getAttributes() => null;
        public virtual org.w3c.dom.Document getOwnerDocument() => (org.w3c.dom.Document)wrap(node.OwnerDocument);
        public virtual bool hasChildNodes() => node.HasChildNodes;
        public virtual org.w3c.dom.Node cloneNode(bool deep) => wrap(node.CloneNode(deep));

        public virtual string getNamespaceURI() => named && node.NamespaceURI.Length > 0 ? node.NamespaceURI : null;
        /// <summary>
        /// Elements and attributes made by createElement, createAttribute or setAttribute still
        /// report a local name, and a prefix for a name such as "a:b", in this stub; Xerces gives
        /// null for both on such Level 1 nodes and fills them in only for nodes made with the
        /// namespace methods.
        /// </summary>
        public virtual string getLocalName() => named ? node.LocalName : null;
        public virtual string getPrefix() => named && node.Prefix.Length > 0 ? node.Prefix : null;
        private bool named => node.NodeType == X.XmlNodeType.Element || node.NodeType == X.XmlNodeType.Attribute;

        public virtual org.w3c.dom.Node insertBefore(org.w3c.dom.Node newChild, org.w3c.dom.Node refChild)
        {
            X.XmlNode c = checkOwner(newChild), r = unwrap(refChild);
            if (r != null && r.ParentNode != node) throw new DOMException(DOMException.NOT_FOUND_ERR, "The reference node is not a child of this node.");
            edit(() => node.InsertBefore(c, r));
            return newChild;
        }

        public virtual org.w3c.dom.Node replaceChild(org.w3c.dom.Node newChild, org.w3c.dom.Node oldChild)
        {
            X.XmlNode c = checkOwner(newChild), o = unwrap(oldChild);
            if (o == null || o.ParentNode != node) throw new DOMException(DOMException.NOT_FOUND_ERR, "The node to replace is not a child of this node.");
            edit(() => node.ReplaceChild(c, o));
            return oldChild;
        }

        public virtual org.w3c.dom.Node removeChild(org.w3c.dom.Node oldChild)
        {
            X.XmlNode o = unwrap(oldChild);
            if (o == null || o.ParentNode != node) throw new DOMException(DOMException.NOT_FOUND_ERR, "The node to remove is not a child of this node.");
            node.RemoveChild(o);
            return oldChild;
        }

        public virtual org.w3c.dom.Node appendChild(org.w3c.dom.Node newChild)
        {
            X.XmlNode c = checkOwner(newChild);
            edit(() => node.AppendChild(c));
            return newChild;
        }

        private X.XmlNode checkOwner(org.w3c.dom.Node newChild)
        {
            X.XmlNode c = unwrap(newChild);
            if (c == null) throw new java.lang.NullPointerException();
            if (c.OwnerDocument != document) throw new DOMException(DOMException.WRONG_DOCUMENT_ERR, "The node was created by another document.");
            return c;
        }

        /// <summary>System.Xml refuses a child the tree can't hold (a second root, an ancestor...).</summary>
        private static void edit(Sys.Action change)
        {
            try { change(); }
            catch (Sys.Exception e) when (e is Sys.InvalidOperationException || e is Sys.ArgumentException)
            {
                throw new DOMException(DOMException.HIERARCHY_REQUEST_ERR, e.Message);
            }
        }

        /// <summary>System.Xml checks names when a node is made; a bad one is a DOM character error.</summary>
        internal static T checkName<T>(Sys.Func<T> make)
        {
            try { return make(); }
            catch (X.XmlException e) { throw new DOMException(DOMException.INVALID_CHARACTER_ERR, e.Message); }
        }
        internal static void checkName(Sys.Action make) => checkName(() => { make(); return 0; });

        public override string ToString() => "[" + getNodeName() + ": " + getNodeValue() + "]";
    }

    public class NodeListImpl : org.w3c.dom.NodeList
    {
        private readonly X.XmlNodeList list;
        internal NodeListImpl(X.XmlNodeList list) { this.list = list; }
        public virtual org.w3c.dom.Node item(int index) => index >= 0 && index < list.Count ? NodeImpl.wrap(list[index]) : null;
        public virtual int getLength() => list.Count;
    }

    /// <summary>The attributes of an element.</summary>
    public class NamedNodeMapImpl : org.w3c.dom.NamedNodeMap
    {
        private readonly X.XmlElement owner;
        internal NamedNodeMapImpl(X.XmlElement owner) { this.owner = owner; }

        public virtual org.w3c.dom.Node getNamedItem(string name) => NodeImpl.wrap(owner.Attributes.GetNamedItem(name));
        public virtual org.w3c.dom.Node setNamedItem(org.w3c.dom.Node n)
        {
            if (!(NodeImpl.unwrap(n) is X.XmlAttribute a)) throw new DOMException(DOMException.HIERARCHY_REQUEST_ERR, "Only attributes belong in an element's attribute map.");
            if (a.OwnerDocument != owner.OwnerDocument) throw new DOMException(DOMException.WRONG_DOCUMENT_ERR, "The attribute was created by another document.");
            if (a.OwnerElement != null && a.OwnerElement != owner) throw new DOMException(DOMException.INUSE_ATTRIBUTE_ERR, "The attribute belongs to another element.");
            X.XmlNode old = owner.Attributes.GetNamedItem(a.Name);
            owner.Attributes.SetNamedItem(a);
            return old == null || old == a ? null : NodeImpl.wrap(old);
        }
        public virtual org.w3c.dom.Node removeNamedItem(string name)
        {
            X.XmlNode old = owner.Attributes.RemoveNamedItem(name);
            if (old == null) throw new DOMException(DOMException.NOT_FOUND_ERR, "No attribute " + name + ".");
            return NodeImpl.wrap(old);
        }
        public virtual org.w3c.dom.Node item(int index) => index >= 0 && index < owner.Attributes.Count ? NodeImpl.wrap(owner.Attributes[index]) : null;
        public virtual int getLength() => owner.Attributes.Count;
    }
}
