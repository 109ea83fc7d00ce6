// Replacement of the Xerces parser, which can't be had: its JAXP front (javax.xml.parsers), building a DOM over System.Xml.
using G = global::System.Collections.Generic;
using X = global::System.Xml;
using org.xml.sax;

namespace javax.xml.parsers
{
    public class ParserConfigurationException : java.lang.Exception
    {
        public ParserConfigurationException(string message) : base(message) { }
    }

    /// <summary>Makes document builders with the validation and the features set on it.</summary>
    public class DocumentBuilderFactory
    {
        private bool validating;
        private readonly G.Dictionary<string, bool> features = new G.Dictionary<string, bool>();

        protected DocumentBuilderFactory() { }

        public static DocumentBuilderFactory newInstance() => new DocumentBuilderFactory();

        public virtual void setValidating(bool validating) => this.validating = validating;

        public virtual void setFeature(string name, bool value) => features[name] = value;

        /// <summary>A feature the builder does not know fails here.</summary>
        public virtual DocumentBuilder newDocumentBuilder()
        {
            var builder = new DocumentBuilder();
            builder.setFeature0(org.apache.xerces.parsers.XMLParser.VALIDATION, validating);
            foreach (var feature in features)
            {
                try { builder.setFeature0(feature.Key, feature.Value); }
                catch (SAXNotRecognizedException) { throw new ParserConfigurationException("Feature '" + feature.Key + "' is not recognized."); }
            }
            return builder;
        }
    }

    /// <summary>
    /// Builds an org.apache.xerces.dom.DocumentImpl from a document. Entity references are
    /// expanded; all whitespace inside the root element is kept as text, as a parser without the
    /// DTD's content models keeps it, so include-ignorable-whitespace changes nothing.
    /// </summary>
    public class DocumentBuilder : org.apache.xerces.parsers.XMLParser
    {
        internal const string DEFER_NODE_EXPANSION = "http://apache.org/xml/features/dom/defer-node-expansion";
        internal const string INCLUDE_IGNORABLE_WHITESPACE = "http://apache.org/xml/features/dom/include-ignorable-whitespace";

        private X.XmlDocument doc;
        private X.XmlNode current;
        private org.w3c.dom.Document document;

        internal DocumentBuilder()
        {
            // Deferred expansion only changes when Xerces builds its nodes, not the tree.
            addFeature(DEFER_NODE_EXPANSION, true);
            addFeature(INCLUDE_IGNORABLE_WHITESPACE, true);
        }

        public virtual org.w3c.dom.Document parse(InputSource input)
        {
            parseInput(input);
            return document;
        }

        /// <summary>The document of the last parse; after a fatal error, the part read before it.</summary>
        public virtual org.w3c.dom.Document getDocument() => document;

        internal override void startDocument()
        {
            doc = new X.XmlDocument { XmlResolver = null };
            current = doc;
            document = new org.apache.xerces.dom.DocumentImpl(doc);
        }

        internal override void endDocument() { }

        internal override void node(X.XmlReader r)
        {
            switch (r.NodeType)
            {
                case X.XmlNodeType.Element:
                    X.XmlElement element = doc.CreateElement(r.Prefix, r.LocalName, r.NamespaceURI);
                    if (r.MoveToFirstAttribute())
                    {
                        do
                        {
                            X.XmlAttribute attribute = doc.CreateAttribute(r.Prefix, r.LocalName, r.NamespaceURI);
                            attribute.Value = r.Value;
                            element.Attributes.Append(attribute);
                        }
                        while (r.MoveToNextAttribute());
                        r.MoveToElement();
                    }
                    current.AppendChild(element);
                    if (!r.IsEmptyElement) current = element;
                    break;
                case X.XmlNodeType.EndElement:
                    current = current.ParentNode;
                    break;
                case X.XmlNodeType.Text:
                case X.XmlNodeType.Whitespace:
                case X.XmlNodeType.SignificantWhitespace:
                    // Whitespace around the root element is no node of the document.
                    if (current != doc) current.AppendChild(doc.CreateTextNode(r.Value));
                    break;
                case X.XmlNodeType.CDATA:
                    current.AppendChild(doc.CreateCDataSection(r.Value));
                    break;
                case X.XmlNodeType.Comment:
                    current.AppendChild(doc.CreateComment(r.Value));
                    break;
                case X.XmlNodeType.ProcessingInstruction:
                    current.AppendChild(doc.CreateProcessingInstruction(r.Name, r.Value));
                    break;
                case X.XmlNodeType.DocumentType:
                    current.AppendChild(doc.CreateDocumentType(r.Name, r.GetAttribute("PUBLIC"), r.GetAttribute("SYSTEM"), r.Value.Length > 0 ? r.Value : null));
                    break;
            }
        }
    }
}
