// Replacement of the Xerces parser, which can't be had: the org.w3c.dom node kinds, each over its System.Xml node.
using X = global::System.Xml;
using DOMException = org.w3c.dom.DOMException;

namespace org.apache.xerces.dom
{
    public class ElementImpl : NodeImpl, org.w3c.dom.Element
    {
        private readonly X.XmlElement element;
        internal ElementImpl(X.XmlElement element) : base(element) { this.element = element; }

        /// <summary>
        /// Each call builds a new map object over the same attributes, unlike Xerces, whose element
        /// hands back one attribute map every time, so two calls here give maps that are not the
        /// same reference.
        /// </summary>
        public override org.w3c.dom.NamedNodeMap getAttributes() => new NamedNodeMapImpl(element);
        public virtual string getTagName() => element.Name;
        /// <summary>An attribute that is not there gives "".</summary>
        public virtual string getAttribute(string name) => element.GetAttribute(name);
        public virtual void setAttribute(string name, string value) => checkName(() => element.SetAttribute(name, value));
        public virtual void removeAttribute(string name) => element.RemoveAttribute(name);
        public virtual org.w3c.dom.Attr getAttributeNode(string name) => (org.w3c.dom.Attr)wrap(element.GetAttributeNode(name));
        public virtual org.w3c.dom.NodeList getElementsByTagName(string name) => new NodeListImpl(element.GetElementsByTagName(name));
        public virtual bool hasAttribute(string name) => element.HasAttribute(name);
    }

    public class AttrImpl : NodeImpl, org.w3c.dom.Attr
    {
        private readonly X.XmlAttribute attr;
        internal AttrImpl(X.XmlAttribute attr) : base(attr) { this.attr = attr; }

        /// <summary>An attribute is no child of its element, so it has no siblings.</summary>
        public override org.w3c.dom.Node getPreviousSibling() => null;
        public override org.w3c.dom.Node getNextSibling() => null;
        public virtual string getName() => attr.Name;
        public virtual string getValue() => attr.Value;
        public virtual void setValue(string v) => attr.Value = v;
        public virtual bool getSpecified() => attr.Specified;
        public virtual org.w3c.dom.Element getOwnerElement() => (org.w3c.dom.Element)wrap(attr.OwnerElement);
    }

    public abstract class CharacterDataImpl : NodeImpl, org.w3c.dom.CharacterData
    {
        private readonly X.XmlCharacterData data;
        internal CharacterDataImpl(X.XmlCharacterData data) : base(data) { this.data = data; }

        public virtual string getData() => data.Data;
        public virtual void setData(string d) => data.Data = d;
        public virtual int getLength() => data.Length;
        public virtual void appendData(string d) => data.AppendData(d);
    }

    /// <summary>Text, also over System.Xml's whitespace nodes.</summary>
    public class TextImpl : CharacterDataImpl, org.w3c.dom.Text
    {
        internal TextImpl(X.XmlCharacterData text) : base(text) { }
        public override string getNodeName() => "#text";
    }

    public class CDATASectionImpl : TextImpl, org.w3c.dom.CDATASection
    {
        internal CDATASectionImpl(X.XmlCDataSection section) : base(section) { }
        public override string getNodeName() => "#cdata-section";
    }

    public class CommentImpl : CharacterDataImpl, org.w3c.dom.Comment
    {
        internal CommentImpl(X.XmlComment comment) : base(comment) { }
    }

    public class ProcessingInstructionImpl : NodeImpl, org.w3c.dom.ProcessingInstruction
    {
        private readonly X.XmlProcessingInstruction pi;
        internal ProcessingInstructionImpl(X.XmlProcessingInstruction pi) : base(pi) { this.pi = pi; }
        public virtual string getTarget() => pi.Target;
        public virtual string getData() => pi.Data;
        public virtual void setData(string d) => pi.Data = d;
    }

    public class EntityReferenceImpl : NodeImpl, org.w3c.dom.EntityReference
    {
        internal EntityReferenceImpl(X.XmlEntityReference reference) : base(reference) { }
    }

    public class DocumentTypeImpl : NodeImpl, org.w3c.dom.DocumentType
    {
        private readonly X.XmlDocumentType type;
        internal DocumentTypeImpl(X.XmlDocumentType type) : base(type) { this.type = type; }
        public virtual string getName() => type.Name;
        public virtual string getPublicId() => type.PublicId;
        public virtual string getSystemId() => type.SystemId;
        public virtual string getInternalSubset() => type.InternalSubset;
    }

    public class DocumentFragmentImpl : NodeImpl, org.w3c.dom.DocumentFragment
    {
        internal DocumentFragmentImpl(X.XmlDocumentFragment fragment) : base(fragment) { }
    }
}
