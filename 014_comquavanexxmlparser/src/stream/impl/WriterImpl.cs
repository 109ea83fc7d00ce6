using System;
using vjslib = com.ms.vjsharp;

namespace com
{
    namespace quavanex
    {
        namespace xmlparser
        {
            namespace stream
            {
                namespace impl
                {
           /**
            * Implementation of XMLStreamWriter.
            * @see com.quavanex.xmlparser.stream.IWriter
            * @see com.quavanex.xmlparser.stream.IWriterFactory
            */
                    [vjslib.cor.JavaInterfaces("1;com/quavanex/xmlparser/stream/IWriter;")]
                    public class WriterImpl : IWriter
                    {
                        /**
                         * Output source.
                         */
                        private IOutputSource _outputSource;
                        /**
                         * Indentation string.
                         */
                        private System.String _indentation;
                        /**
                         * Line separator.
                         */
                        private System.String _lineSeparator;
                        /**
                         * Sort attributes mode.
                         */
                        private bool _sortAttributes;
                        /**
                         * Encoding.
                         */
                        private System.String _encoding;
                        /**
                         * Stack of defined elements.
                         */
                        private java.util.Stack _stack;
                        /**
                         * State of this XML stream.
                         */
                        private int _state;
                        /**
                         * State in which the XML declaration can be written.
                         */
                        private const int CAN_WRITE_DECLARATION = 1;
                        /**
                         * State in which some attributes can defined.
                         */
                        private const int ELEMENT_START_ONSTACK = 2;
                        /**
                         * State in which the document is closed.
                         */
                        private const int DOCUMENT_CLOSED = 4;
                        /**
                         * State in which a document type can be defined.
                         */
                        private const int CAN_WRITE_DOCTYPE = 8;
                        /**
                         * State in which the document is open.
                         */
                        private const int DOCUMENT_OPEN = 16;
                        /**
                         * Buffered attributes.
                         */
                        private java.util.Set _attributes;
                        /**
                         * The URI which is associated to 'xmlns' prefix.
                         */
                        private const System.String NS_URI = "http://www.w3.org/2000/xmlns/";
                        /**
                         * The URI which is associated to 'xml' prefix.
                         */
                        private const System.String XML_URI = "http://www.w3.org/XML/1998/namespace";
                        /**
                         * Invalid character ]]> in char.
                         */
                        private const System.String ERR_CHARACTER_INVALID = "Illegal sequence ']]>' in character data.";
                        /**
                         * Invalid character ]]> in cdata.
                         */
                        private const System.String ERR_CDATA_INVALID = "Illegal sequence ']]>' in CDATA section.";
                        /**
                         * Invalid PI data.
                         */
                        private const System.String ERR_PI_INVALID_DATA = "Invalid characters in processing instruction data.";
                        /**
                         * 'xml' PI target.
                         */
                        private const System.String ERR_PI_XML = "Illegal processing instruction target.";
                        /**
                         * Invalid comment.
                         */
                        private const System.String ERR_INVALID_COMMENT = "Illegal sequence '--' in comment.";
                        /**
                         * Error message when an attribute is defined twice.
                         */
                        private const System.String ERR_ATTRIBUTE_DEFINED = "Attribute already defined.";
                        /**
                         * Invalid value for xml:space attribute.
                         */
                        private const System.String ERR_XMLSPACE_VALUE = "Invalid value for attribute xml:space.";
                        /**
                         * xmlns prefix.
                         */
                        private const System.String ERR_XMLNS_PREFIX = "xmlns prefix is reserved for xml namespaces.";
                        /**
                         * xml prefix.
                         */
                        private const System.String ERR_XML_PREFIX = "the xml prefix is reserved.";
                        /**
                         * Invalid value for some options.
                         */
                        private const System.String ERR_INVALID_VALUE = "Invalid value for option ";
                        /**
                         * XML declaration already defined.
                         */
                        private const System.String ERR_DECLARATION = "Cannot write the XML declaration.";
                        /**
                         * Document type already defined.
                         */
                        private const System.String ERR_DOCTYPE = "Cannot write the document type.";
                        /**
                         * No prefix defined for uri.
                         */
                        private const System.String ERR_NO_PREFIX_DEFINED = "No defined prefix for uri.";
                        /**
                         * The document has been closed.
                         */
                        private const System.String ERR_DOCUMENT_CLOSED = "The document has already been closed.";
                        /**
                         * There is no current element.
                         */
                        private const System.String ERR_NO_CURRENT_ELEMENT = "No current element.";
                        /**
                         * The document has not been opened.
                         */
                        private const System.String ERR_NO_DOCUMENT = "No open document.";
                        /**
                         * Invalid XML qname.
                         */
                        private const System.String ERR_INVALID_NAME = "Invalid name.";
                        /**
                         * Invalid XML ncname.
                         */
                        private const System.String ERR_INVALID_NCNAME = "Invalid ncname.";
                        /**
                         * Invalid PublicID.
                         */
                        private const System.String ERR_INVALID_PUBID = "Invalid public id.";
                        /**
                         * Invalid XML characters.
                         */
                        private const System.String ERR_INVALID_CHARS = "Invalid XML characters.";
                        /**
                         * Invalid SystemID.
                         */
                        private const System.String ERR_INVALID_SYSTEMID = "Invalid system id.";
                        /**
                         * Invalid character entity.
                         */
                        private const System.String ERR_INVALID_CHARACTER_ENTITY = "Invalid character entity.";
                        /**
                         * Creates a writer on the specified output source.
                         * @param outputSource The destination of the encoded output
                         * @param options The output options, keyed by the Factory.OPT_*
                         * names, or null for the defaults: no indentation, the system line
                         * separator, attributes in the order written, UTF-8 output with no
                         * encoding in the declaration.
                         * @throws ConfigurationException Thrown when an option has an invalid
                         * value.
                         */
                        public WriterImpl(IOutputSource outputSource, java.util.Map options)
                        {
                            _outputSource = outputSource;
                            int indentationCount = 0;
                            System.String indentationChar = " ";
                            _lineSeparator = java.lang.System.getProperty("line.separator");
                            _sortAttributes = false;
                            _encoding = null;
                            if (options != null)
                            {
                                System.String value = _option(options, Factory.OPT_CATINDENTATION);
                                if (value != null)
                                {
                                    try
                                    {
                                        indentationCount = java.lang.Integer.parseInt(value);
                                    }
                                    catch (java.lang.NumberFormatException e)
                                    {
                                        throw new ConfigurationException(ERR_INVALID_VALUE + Factory.OPT_CATINDENTATION, e);
                                    }
                                    if (indentationCount < 0)
                                        throw new ConfigurationException(ERR_INVALID_VALUE + Factory.OPT_CATINDENTATION);
                                }
                                value = _option(options, Factory.OPT_INDENTATIONCHAR);
                                if (value != null)
                                {
                                    // Anything but one whitespace character would add text to the
                                    // document.
                                    if (vjslib.lang.StringImpl.length(value) != 1 || !_isWhiteSpace(value))
                                        throw new ConfigurationException(ERR_INVALID_VALUE + Factory.OPT_INDENTATIONCHAR);
                                    indentationChar = value;
                                }
                                value = _option(options, Factory.OPT_LINESEPARATOR);
                                if (value != null)
                                {
                                    if (!value.Equals("\n") && !value.Equals("\r\n") && !value.Equals("\r"))
                                        throw new ConfigurationException(ERR_INVALID_VALUE + Factory.OPT_LINESEPARATOR);
                                    _lineSeparator = value;
                                }
                                value = _option(options, Factory.OPT_SORTATTRIBUTES);
                                if (value != null)
                                {
                                    if (!vjslib.lang.StringImpl.equalsIgnoreCase(value, "true") && !vjslib.lang.StringImpl.equalsIgnoreCase(value, "false"))
                                        throw new ConfigurationException(ERR_INVALID_VALUE + Factory.OPT_SORTATTRIBUTES);
                                    _sortAttributes = vjslib.lang.StringImpl.equalsIgnoreCase(value, "true");
                                }
                                value = _option(options, Factory.OPT_ENCODING);
                                if (value != null && vjslib.lang.StringImpl.length(value) > 0)
                                {
                                    try
                                    {
                                        vjslib.lang.StringImpl.getBytes("", value);
                                    }
                                    catch (java.io.UnsupportedEncodingException e)
                                    {
                                        throw new ConfigurationException(ERR_INVALID_VALUE + Factory.OPT_ENCODING, e);
                                    }
                                    _encoding = value;
                                }
                            }
                            java.lang.StringBuffer indentation = new java.lang.StringBuffer();
                            for (int i = 0; i < indentationCount; i++)
                            {
                                indentation.append(indentationChar);
                            }
                            _indentation = indentation.ToString();
                            _stack = new java.util.Stack();
                            // A sorted set writes the attributes in the order of their qualified
                            // names; the plain set keeps the order they were written in.
                            _attributes = _sortAttributes ? new java.util.TreeSet() : new java.util.HashSet();
                            _state = CAN_WRITE_DECLARATION;
                        }

                        /**
                         * Gets an option as text.
                         * @return The option's text, or null when it is not set
                         */
                        private static System.String _option(java.util.Map options, System.String name)
                        {
                            System.Object value = options.get(name);
                            return (value == null) ? null : vjslib.lang.StringImpl.valueOf(value);
                        }

                        /**
                         * Writes the XML declaration with the version 1.0 and the
                         * stored encoding.
                         * @param standalone The value of the standalone property
                         * of the XML declaration
                         * @throws NotWellFormedException Thrown when this function is not
                         * invoked at the beginning of the XML stream.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeStartDocument(bool standalone)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            if (_isFalse(CAN_WRITE_DECLARATION))
                            {
                                throw new NotWellFormedException(ERR_DECLARATION);
                            }
                            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                            buffer.append("<?xml version=\"1.0\"");
                            // The encoding attribute is left out when no encoding is set or it is
                            // empty.
                            if (_encoding != null && vjslib.lang.StringImpl.length(_encoding) > 0)
                            {
                                buffer.append(" encoding=\"");
                                buffer.append(_encoding);
                                buffer.append("\"");
                            }
                            if (standalone)
                            {
                                buffer.append(" standalone=\"yes\"");
                            }
                            buffer.append(" ?>");
                            _write(buffer.ToString());
                            // The declaration opens the document. From here the document type is
                            // allowed, and the declaration cannot be written again.
                            _setFalse(CAN_WRITE_DECLARATION);
                            _setTrue(CAN_WRITE_DOCTYPE);
                            _setTrue(DOCUMENT_OPEN);
                        }
                        /**
                         * Writes a start tag with the specified local name.
                         * @param localName The local name
                         * @throws NotWellFormedException Thrown when no prefix is
                         * associated to the namespace uri for this element.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeStartElement(System.String localName)
                        {
                            writeStartElement(localName, null);
                        }

                        /**
                         * Writes a start tag with the specified local name and the specified
                         * namespace uri.
                         * @param localName The local name
                         * @param uri The namespace uri
                         * @throws NotWellFormedException Thrown when no prefix is
                         * associated to the namespace uri for this element.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeStartElement(System.String localName, System.String uri)
                        {
                            System.String prefix = null;
                            if (uri != null)
                            {
                                java.util.Map prefixes = _getCurrentPrefixes();
                                // A prefix can only be looked up in the map of the current
                                // enclosing element. At the root there is no map, so any
                                // namespaced element there needs the three-argument overload.
                                if (prefixes == null || (prefix = (System.String)prefixes.get(uri)) == null)
                                {
                                    throw new NotWellFormedException(ERR_NO_PREFIX_DEFINED);
                                }
                            }
                            writeStartElement(localName, uri, prefix);
                        }

                        /**
                         * Writes a start tag with the specified local name, the specified
                         * namespace uri and the specified prefix.
                         * @param localName The local name
                         * @param uri The uri
                         * @param prefix The prefix
                         * @throws NotWellFormedException Thrown when the current name, the
                         * specified uri or the specified prefix is not valid.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeStartElement(System.String localName, System.String uri, System.String prefix)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            _ensureValidName(localName);
                            _ensureValidNCName(prefix);
                            // The parent element gets a child element, so it can no longer be
                            // self-closed. It also stops counting as text-only, which moves its
                            // end tag onto an indented line of its own.
                            if (_stack.size() > 0)
                            {
                                StackElement element = (StackElement)_stack.peek();
                                element.setEmpty(false);
                                element.setContainsJustText(false);
                            }
                            // The parent start tag has to be written out before the new element is
                            // pushed. After the push, _flushStartTag would peek at the new element
                            // instead of the parent.
                            _flushStartTag();
                            java.util.Map prefixes = _getCurrentPrefixes();
                            // With no enclosing element there is no inherited map, so a fresh map
                            // is created. Only that case records a uri mapped to a null prefix.
                            if (prefixes == null)
                            {
                                prefixes = new java.util.HashMap();
                                if (uri != null)
                                {
                                    prefixes.put(uri, prefix);
                                }
                            }
                            else
                            if (uri != null && prefix != null && !vjslib.lang.StringImpl.equals(prefix, prefixes.get(uri)))
                            {
                                prefixes = copyMap(prefixes);
                                prefixes.put(uri, prefix);
                            }
                            // The start tag is not written here. It waits in the stack, with
                            // ELEMENT_START_ONSTACK set, until the next output flushes it with the
                            // buffered attributes.
                            StackElement newElement = new StackElement(localName, uri, prefixes);
                            _stack.push(newElement);
                            _setTrue(ELEMENT_START_ONSTACK);
                            // After the first element starts, neither the declaration nor the
                            // document type may be written any more.
                            _setFalse(CAN_WRITE_DECLARATION);
                            _setFalse(CAN_WRITE_DOCTYPE);
                        }

                        /**
                         * Writes an attribute.
                         * @param localName The local name of the attribute
                         * @param value The value of the attribute
                         * @throws NotWellFormedException Thrown when the attribute is
                         * already defined in the current element.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeAttribute(System.String localName, System.String value)
                        {
                            writeAttribute(localName, value, null);
                        }

                        /**
                         * Writes an attribute.
                         * @param localName The local name of the attribute
                         * @param value The value of the attribute
                         * @param uri The uri of the attribute
                         * @throws NotWellFormedException Thrown when the attribute is
                         * already defined in the current element.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeAttribute(System.String localName, System.String value, System.String uri)
                        {
                            System.String prefix = null;
                            // The xmlns and xml namespaces always map to their reserved prefixes.
                            // Any other URI needs a prefix already bound on the current element.
                            if (uri != null)
                                if (NS_URI.Equals(uri))
                                    prefix = "xmlns";
                                else
                                    if (XML_URI.Equals(uri))
                                        prefix = "xml";
                                    else
                                    {
                                        java.util.Map prefixes = _getCurrentPrefixes();
                                        if (prefixes == null || (prefix = (System.String)prefixes.get(uri)) == null)
                                        {
                                            throw new NotWellFormedException(ERR_NO_PREFIX_DEFINED);
                                        }
                                    }
                            writeAttribute(localName, value, uri, prefix);
                        }

                        /**
                         * Writes an attribute.
                         * @param localName The local name of the attribute
                         * @param value The value of the attribute
                         * @param uri The uri of the attribute
                         * @param prefix The prefix of the attribute
                         * @throws NotWellFormedException Thrown when the attribute is
                         * already defined in the current element.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeAttribute(System.String localName, System.String value, System.String uri, System.String prefix)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            if (_isFalse(ELEMENT_START_ONSTACK))
                            {
                                throw new NotWellFormedException(ERR_NO_CURRENT_ELEMENT);
                            }
                            // The reserved prefixes may only be used with their own namespace
                            // URIs, so they cannot be rebound to other URIs.
                            if ("xmlns".Equals(prefix) && !NS_URI.Equals(uri))
                            {
                                throw new NotWellFormedException(ERR_XMLNS_PREFIX);
                            }
                            if ("xml".Equals(prefix) && !XML_URI.Equals(uri))
                            {
                                throw new NotWellFormedException(ERR_XML_PREFIX);
                            }
                            Attribute attribute = new Attribute(localName, uri, prefix, value);
                            // The qualified name is only "xml:space" when the prefix is "xml", and
                            // the check above has already required XML_URI for that prefix.
                            if (attribute.getQualifiedName().Equals("xml:space"))
                            {
                                if (!"preserve".Equals(value) && !"default".Equals(value))
                                {
                                    throw new NotWellFormedException(ERR_XMLSPACE_VALUE);
                                }
                            }
                            // Two attributes count as duplicates when they have the same local
                            // name and the same prefix (see Attribute.Equals). The URI and value
                            // are ignored.
                            if (_attributes.contains(attribute))
                            {
                                throw new NotWellFormedException(ERR_ATTRIBUTE_DEFINED);
                            }
                            _ensureValidName(localName);
                            _ensureValidNCName(prefix);
                            _ensureValidChars(value);
                            // The attribute is only buffered. Escaping is done when the start tag
                            // is flushed.
                            _attributes.add(attribute);
                        }

                        /**
                         * Writes a processing instruction.
                         * @param target The target of the processing instruction
                         * @param data The data of the processing instruction
                         * @throws NotWellFormedException Thrown when the data or the
                         * target are not valid.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeProcessingInstruction(System.String target, System.String data)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            _ensureValidName(target);
                            // Targets matching "xml" in any letter case are reserved, so the
                            // declaration can only come from writeStartDocument.
                            if (vjslib.lang.StringImpl.equalsIgnoreCase(target, "xml"))
                            {
                                throw new NotWellFormedException(ERR_PI_XML);
                            }
                            // "?>" would end the processing instruction early, so it may not occur
                            // in the data.
                            if (vjslib.lang.StringImpl.indexOf(data, "?>") != -1)
                            {
                                throw new NotWellFormedException(ERR_PI_INVALID_DATA);
                            }
                            if (_stack.size() > 0)
                            {
                                StackElement element = (StackElement)_stack.peek();
                                element.setEmpty(false);
                                element.setContainsJustText(false);
                            }
                            _ensureValidChars(data);
                            _flushStartTag();
                            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                            buffer.append(_indent(_stack.size()));
                            buffer.append("<?");
                            buffer.append(target);
                            buffer.append(" ");
                            buffer.append(data);
                            buffer.append(" ?>");
                            _write(buffer.ToString());
                        }

                        /**
                         * Writes a comment.
                         * @param value The value of the comment
                         * @throws NotWellFormedException Thrown when the value of this
                         * comment is not valid.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeComment(System.String value)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            // "--" may not occur inside a comment.
                            if (vjslib.lang.StringImpl.indexOf(value, "--") != -1)
                            {
                                throw new NotWellFormedException(ERR_INVALID_COMMENT);
                            }
                            if (_stack.size() > 0)
                            {
                                StackElement element = (StackElement)_stack.peek();
                                element.setEmpty(false);
                                element.setContainsJustText(false);
                            }
                            _ensureValidChars(value);
                            _flushStartTag();
                            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                            buffer.append(_indent(_stack.size()));
                            buffer.append("<!--");
                            buffer.append(value);
                            buffer.append("-->");
                            _write(buffer.ToString());
                        }

                        /**
                         * Write a DTD.
                         * @param name Document type name, eg: html, greeting
                         * @param publicId Public id, e.g. -//Example//DTD Greeting//EN
                         * @param systemId System id, e.g. greeting.dtd
                         * @param internalSubset The DTD internal subset
                         * @throws NotWellFormedException Thrown on malformation error.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeDocumentType(System.String name, System.String publicId, System.String systemId, System.String internalSubset)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            if (_isFalse(CAN_WRITE_DOCTYPE))
                            {
                                throw new NotWellFormedException(ERR_DOCTYPE);
                            }
                            // A public id is only valid together with a system id. Neither literal
                            // may hold '"', because both are written inside double quotes.
                            if (publicId != null)
                            {
                                if (systemId == null || vjslib.lang.StringImpl.indexOf(systemId, '"') != -1)
                                {
                                    throw new NotWellFormedException(ERR_INVALID_SYSTEMID);
                                }
                            }
                            else
                            if (systemId != null && vjslib.lang.StringImpl.indexOf(systemId, '"') != -1)
                            {
                                throw new NotWellFormedException(ERR_INVALID_SYSTEMID);
                            }
                            _ensureValidName(name);
                            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                            // A line separator is written before the document type, after the
                            // declaration.
                            buffer.append(_lineSeparator);
                            buffer.append("<!DOCTYPE ");
                            buffer.append(name);
                            if (publicId != null)
                            {
                                buffer.append(" PUBLIC \"");
                                _ensureValidPubid(publicId);
                                buffer.append(publicId);
                                buffer.append("\" \"");
                                buffer.append(systemId);
                                buffer.append("\"");
                            }
                            else
                            if (systemId != null)
                            {
                                buffer.append(" SYSTEM \"");
                                buffer.append(systemId);
                                buffer.append("\"");
                            }
                            if (internalSubset != null)
                            {
                                buffer.append(" [");
                                buffer.append(internalSubset);
                                buffer.append("]");
                            }
                            buffer.append(">");
                            _write(buffer.ToString());
                            // Only one document type may be written, and only between the
                            // declaration and the first element.
                            _setFalse(CAN_WRITE_DOCTYPE);
                        }

                        /**
                         * Writes CData.
                         * @param characters The characters to be writted
                         * @throws NotWellFormedException Thrown when there is no current
                         * element or when characters is not well-formed.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeCData(System.String characters)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            // A CDATA section ends at the first "]]>", so content holding that
                            // sequence cannot be written as a single section.
                            if (vjslib.lang.StringImpl.indexOf(characters, "]]>") != -1)
                            {
                                throw new NotWellFormedException(ERR_CDATA_INVALID);
                            }
                            if (_stack.size() > 0)
                            {
                                StackElement element = (StackElement)_stack.peek();
                                element.setEmpty(false);
                                element.setContainsJustText(false);
                            }
                            else
                            {
                                throw new NotWellFormedException(ERR_NO_CURRENT_ELEMENT);
                            }
                            _ensureValidChars(characters);
                            _flushStartTag();
                            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                            buffer.append(_indent(_stack.size()));
                            buffer.append("<![CDATA[");
                            buffer.append(characters);
                            buffer.append("]]>");
                            _write(buffer.ToString());
                        }

                        /**
                         * Writes characters.
                         * @param characters The characters to be written
                         * @throws NotWellFormedException Thrown when there is no current
                         * element or when characters is not well-formed.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeCharacters(System.String characters)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            // "]]>" is not allowed in character data, and ">" is not escaped here,
                            // so the sequence is rejected instead.
                            if (vjslib.lang.StringImpl.indexOf(characters, "]]>") != -1)
                            {
                                throw new NotWellFormedException(ERR_CHARACTER_INVALID);
                            }
                            // Unlike the other writers, this one leaves containsJustText set, so
                            // the end tag stays on the same line as the text.
                            if (_stack.size() > 0)
                            {
                                StackElement element = (StackElement)_stack.peek();
                                element.setEmpty(false);
                            }
                            else
                            {
                                throw new NotWellFormedException(ERR_NO_CURRENT_ELEMENT);
                            }
                            _ensureValidChars(characters);
                            _flushStartTag();
                            // When indenting is on, whitespace-only text is dropped, so the
                            // writer's own line breaks and indentation are not doubled by the
                            // caller's. Only "&" and "<" are escaped, "&" first. A ">" is left as
                            // it is because "]]>" is already rejected above.
                            if (vjslib.lang.StringImpl.length(_indentation) == 0 || !_isWhiteSpace(characters))
                            {
                                characters = _replaceAll(characters, "&", "&amp;");
                                characters = _replaceAll(characters, "<", "&lt;");
                                _write(characters);
                            }
                        }

                        /**
                         * Writes an entity reference.
                         * @param entityName The name of the entity reference
                         * @throws NotWellFormedException Thrown when there is no current
                         * element or when entityName is not well-formed.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeEntityReference(System.String entityName)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            _ensureValidName(entityName);
                            if (_stack.size() > 0)
                            {
                                StackElement element = (StackElement)_stack.peek();
                                element.setEmpty(false);
                                element.setContainsJustText(false);
                            }
                            _flushStartTag();
                            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                            buffer.append("&");
                            buffer.append(entityName);
                            buffer.append(";");
                            _write(buffer.ToString());
                        }

                        /**
                         * Writes the numeric character entity corresponding to
                         * the value.
                         * @param value The numeric value
                         * @throws NotWellFormedException Thrown when the numeric value
                         * is not a valid Unicode code point.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeCharacterEntity(int value)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            // see xml specification
                            if (value < 0x00 || value > 0x10FFFF)
                            {
                                throw new NotWellFormedException(ERR_INVALID_CHARACTER_ENTITY);
                            }
                            if (_stack.size() > 0)
                            {
                                StackElement element = (StackElement)_stack.peek();
                                element.setEmpty(false);
                                element.setContainsJustText(false);
                            }
                            _flushStartTag();
                            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                            buffer.append("&#x");
                            buffer.append(java.lang.Integer.toHexString(value));
                            buffer.append(";");
                            _write(buffer.ToString());
                        }

                        /**
                         * Writes the end of current document.
                         * @throws NotWellFormedException Thrown when the document
                         * has been closed or when the ending is not start by the startDocument
                         * method.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeEndDocument()
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            // A document can only be ended after writeStartDocument. Any elements
                            // still open are closed first, innermost first.
                            if (_isFalse(DOCUMENT_OPEN))
                            {
                                throw new NotWellFormedException(ERR_NO_DOCUMENT);
                            }
                            while (_stack.size() > 0)
                            {
                                writeEndElement();
                            }
                            _write(_lineSeparator);
                            // Once closed, every writer method throws, so nothing else can be
                            // added.
                            _setTrue(DOCUMENT_CLOSED);
                        }

                        /**
                         * Writes the end of the current element.
                         * @throws NotWellFormedException Thrown when the document
                         * has already been closed.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeEndElement()
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            if (_stack.empty())
                            {
                                throw new NotWellFormedException(ERR_NO_CURRENT_ELEMENT);
                            }
                            // Flushing first writes any pending start tag, which self-closes if
                            // the element got no content.
                            _flushStartTag();
                            StackElement element = (StackElement)_stack.pop();
                            if (!element.isEmpty())
                            {
                                java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                                // Elements holding only text keep the end tag on the text's line.
                                // All others get a new line indented to the parent depth, which is
                                // the stack size after the pop.
                                if (!element.containsJustText())
                                    buffer.append(_indent(_stack.size()));
                                buffer.append("</");
                                buffer.append(element.getQualifiedName());
                                buffer.append(">");
                                _write(buffer.ToString());
                            }
                        }

                        /**
                         * Writes a raw xml data.
                         * @param xml The raw xml data
                         * @throws NotWellFormedException Thrown if the raw xml
                         * data contains invalid characters.
                         * @throws IOException Thrown on any I/O error.
                         */
                        public virtual void writeRawXml(System.String xml)
                        {
                            if (_isTrue(DOCUMENT_CLOSED))
                            {
                                throw new NotWellFormedException(ERR_DOCUMENT_CLOSED);
                            }
                            // Raw XML is only checked for legal characters. It is not escaped.
                            // A pending start tag is flushed first, and the parent is marked as
                            // having content so it is not self-closed.
                            _ensureValidChars(xml);
                            if (_stack.size() > 0)
                            {
                                ((StackElement)_stack.peek()).setEmpty(false);
                            }
                            _flushStartTag();
                            _write(xml);
                        }

                        /**
                         * Gets the current prefixes.
                         * @return prefixes stored for the current element
                         */
                        private java.util.Map _getCurrentPrefixes()
                        {
                            java.util.Map prefixes = null;
                            if (!_stack.empty())
                            {
                                StackElement element = (StackElement)_stack.peek();
                                prefixes = element.getPrefixes();
                            }
                            return prefixes;
                        }

                        /**
                         * Writes the start tag name of the current element
                         * and attributes.
                         * @throws IOException Thrown on any I/O error.
                         */
                        private void _flushStartTag()
                        {
                            // The start tag stays open until some other output comes, so
                            // attributes can still be added. Each writer method must call this
                            // before it writes its own content, or that content would land inside
                            // the unfinished start tag.
                            if (_isTrue(ELEMENT_START_ONSTACK))
                            {
                                java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                                // because the stack is already pushed with the element
                                int indentCount = _stack.size() - 1;
                                buffer.append(_indent(indentCount));
                                buffer.append("<");
                                StackElement element = (StackElement)_stack.peek();
                                buffer.append(element.getQualifiedName());
                                if (_attributes.size() > 0)
                                {
                                    java.util.Iterator iter = _attributes.iterator();
                                    while (iter.hasNext())
                                    {
                                        buffer.append(" ");
                                        Attribute att = (Attribute)iter.next();
                                        // An attribute in the same namespace as its element is
                                        // written without a prefix. Through _equals, a null URI
                                        // and an empty URI count as the same namespace.
                                        if (_equals(element.getUri(), att.getUri()))
                                        {
                                            buffer.append(att.getLocalName());
                                        }
                                        else
                                        {
                                            buffer.append(att.getQualifiedName());
                                        }
                                        buffer.append("=\"");
                                        // "&" must be escaped first. If it were escaped after the
                                        // others, the "&" of "&quot;" or "&lt;" would be escaped a
                                        // second time. Example: a"b becomes a&quot;b, not
                                        // a&amp;quot;b.
                                        String value = _replaceAll(att.getValue(), "&", "&amp;");
                                        value = _replaceAll(value, "\"", "&quot;");
                                        value = _replaceAll(value, "<", "&lt;");
                                        // normalize some chars
                                        value = _replaceAll(value, "\r", "&#xD;");
                                        value = _replaceAll(value, "\n", "&#xA;");
                                        value = _replaceAll(value, "\t", "&#x9;");
                                        buffer.append(value);
                                        buffer.append("\"");
                                    }
                                    // The buffered attributes belong only to the start tag just
                                    // written. They are cleared so the next element starts with an
                                    // empty set.
                                    _attributes.clear();
                                }
                                // isEmpty is read when the start tag is flushed. If the first
                                // thing that forces the flush is writeEndElement, the element is
                                // still marked empty, so it is written as "<name/>" and no end tag
                                // follows.
                                if (element.isEmpty())
                                    buffer.append("/>");
                                else
                                    buffer.append(">");
                                _write(buffer.ToString());
                                _setFalse(ELEMENT_START_ONSTACK);
                            }
                        }

                        /**
                         * Creates indentation.
                         * @param count The indentation count
                         * @return The indentation
                         */
                        private System.String _indent(int count)
                        {
                            java.lang.StringBuffer indentString = new java.lang.StringBuffer();
                            // With an empty indentation string no line breaks are written at all,
                            // and the output stays on one line. Example: indentation "  " and
                            // count 2 give the separator followed by four spaces.
                            if (vjslib.lang.StringImpl.length(_indentation) > 0)
                            {
                                indentString.append(_lineSeparator);
                                for (int i = 0; i < count; i++)
                                {
                                    indentString.append(_indentation);
                                }
                            }
                            return indentString.ToString();
                        }

                        /**
                         * Gets the state if the given condition.
                         * @param condition The condition
                         * @return The state
                         */
                        private bool _isTrue(int condition)
                        {
                            // The state is a set of bit flags, one per power-of-two constant, so
                            // several conditions can hold at once.
                            return ((_state & condition) != 0);
                        }

                        /**
                         * Gets the state not of the given condition.
                         * @param condition The condition
                         * @return The state
                         */
                        private bool _isFalse(int condition)
                        {
                            return !(_isTrue(condition));
                        }

                        /**
                         * Sets the state with the specified condition "on".
                         * @param condition The condition
                         */
                        private void _setTrue(int condition)
                        {
                            _state |= condition;
                        }

                        /**
                         * Sets the state with the specified condition "off".
                         * @param condition The condition
                         */
                        private void _setFalse(int condition)
                        {
                            _state &= ~condition;
                        }

                        /**
                         * Replace all occurences in the specified string.
                         * @param str The string
                         * @param toReplace The sequence to replace
                         * @param replacement The replacement sequence
                         * @return The result string
                         */
                        private static System.String _replaceAll(System.String str, System.String toReplace, System.String replacement)
                        {
                            int start = 0;
                            int i;
                            java.lang.StringBuffer result = new java.lang.StringBuffer();
                            // The search resumes after each replacement, so the replacement text
                            // is never searched again. Example: replacing "&" with "&amp;" in
                            // "a&&b" gives "a&amp;&amp;b".
                            for (; (i = vjslib.lang.StringImpl.indexOf(str, toReplace, start)) != -1; start = i + vjslib.lang.StringImpl.length(toReplace))
                            {
                                if (start != i)
                                {
                                    result.append(vjslib.lang.StringImpl.substring(str, start, i));
                                }
                                result.append(replacement);
                            }
                            if (start < vjslib.lang.StringImpl.length(str))
                            {
                                result.append(vjslib.lang.StringImpl.substring(str, start));
                            }
                            return result.ToString();
                        }

                        /// <summary>
                        /// Returns true for an empty string, so empty text is also dropped when
                        /// indenting.
                        /// </summary>
                        public static bool _isWhiteSpace(System.String s)
                        {
                            int i, len;
                            for (i = 0, len = vjslib.lang.StringImpl.length(s); i < len; i++)
                                if (!java.lang.Character.isWhitespace(vjslib.lang.StringImpl.charAt(s, i)))
                                    return false;
                            return true;
                        }

                        /**
                         * Checks whether the given string is a valid name or not.
                         * @param name The string to check
                         * @throws NotWellFormedException Thrown when name is not
                         * a valid name according to XML's specification.
                         */
                        private void _ensureValidName(System.String name)
                        {
                            if (!XMLTokens.isValidName(name))
                            {
                                throw new NotWellFormedException(ERR_INVALID_NAME);
                            }
                        }
                        /**
                         * Checks whether the given string is a valid ncname or not.
                         * @param ncName The string to check
                         * @throws NotWellFormedException Thrown when ncName is not
                         * a valid qualified name according to XML's specification.
                         */
                        private void _ensureValidNCName(System.String ncName)
                        {
                            if (!XMLTokens.isValidNCName(ncName))
                            {
                                throw new NotWellFormedException(ERR_INVALID_NCNAME);
                            }
                        }
                        /**
                         * Checks whether the given string is a valid publicid or not.
                         * @param pubid The string to check
                         * @throws NotWellFormedException Thrown when pubid is not
                         * a valid public id according to XML's specification.
                         */
                        private void _ensureValidPubid(System.String pubid)
                        {
                            if (!XMLTokens.isValidPubid(pubid))
                            {
                                throw new NotWellFormedException(ERR_INVALID_PUBID);
                            }
                        }
                        /**
                         * Checks whether the given string is valid according
                         * to XML's specification.
                         * @param chars The string to check
                         * @throws NotWellFormedException Thrown when the given string
                         * is not valid.
                         */
                        private void _ensureValidChars(System.String chars)
                        {
                            if (!XMLTokens.isValidXmlValue(chars))
                            {
                                throw new NotWellFormedException(ERR_INVALID_CHARS);
                            }
                        }
                        /**
                         * Writes some characters with the current encoding.
                         * If the encoding is set to null, the characters will be
                         * converted to valid UTF-8.
                         * @param s The string to write
                         * @throws IOException Thrown on any I/O error.
                         */
                        private void _write(System.String s)
                        {
                            // convert characters to byte stream before writing

                            sbyte[] bytes = (_encoding == null ||
                                (vjslib.lang.StringImpl.length(_encoding) == 0) || _encoding.Equals("UTF-8")) ?
                                vjslib.lang.StringImpl.getBytes(s, "UTF8") :
                                vjslib.lang.StringImpl.getBytes(s, _encoding);
                            _outputSource.write(bytes, 0, bytes.Length);
                        }
                        //
                        // Private static methods
                        //

                        private static java.util.Map copyMap(java.util.Map map)
                        {
                            java.util.HashMap set = new java.util.HashMap();
                            for (java.util.Iterator iter = map.entrySet().iterator(); iter.hasNext(); ) {
                                java.util.Map.Entry entry = (java.util.Map.Entry)iter.next();
                                set.put(entry.getKey(), entry.getValue());
                            }
                            return set;
                        }

                        /// <summary>
                        /// A null string and an empty string count as equal, so an element with no
                        /// namespace matches an attribute with an empty URI.
                        /// </summary>
                        private static bool _equals(System.String s1, System.String s2)
                        {
                            if (s1 == null)
                            {
                                return (s2 == null || vjslib.lang.StringImpl.length(s2) == 0);
                            }
                            if (s2 == null)
                            {
                                return (vjslib.lang.StringImpl.length(s1) == 0);
                            }
                            return vjslib.lang.StringImpl.equals(s1, s2);
                        }
                        //
                        // StackElement class
                        //

                        /**
                         * Element class used during writing.
                         */
                        private class StackElement
                        {
                            /**
                             * Creates a new StackElement.
                             * @param localName The local name
                             * @param uri The namespace name uri
                             * @param uriToPrefixMap The map of uri to prefix
                             */
                            public StackElement(System.String localName, System.String uri, java.util.Map uriToPrefixMap)
                            {
                                _localName = localName;
                                _uri = uri;
                                _uriToPrefixMap = uriToPrefixMap;
                                _isEmpty = true;
                                _containsJustText = true;
                            }

                            /**
                             * Gets the local name.
                             * @return The local name
                             */
                            public virtual System.String getLocalName()
                            {
                                return _localName;
                            }

                            /**
                             * Gets the namespace uri.
                             * @return The namespace uri
                             */
                            public virtual System.String getUri()
                            {
                                return _uri;
                            }

                            /**
                             * Gets the map of uri to prefix.
                             * @return The map of uri to prefix
                             */
                            public virtual java.util.Map getPrefixes()
                            {
                                return _uriToPrefixMap;
                            }

                            /**
                             * Check if the current element is empty (i.e. has
                             * no child elements).
                             * @return Is this element empty?
                             */
                            public virtual bool isEmpty()
                            {
                                return _isEmpty;
                            }

                            /**
                             * Defines the value of the emptyness property.
                             * @param isEmpty Is this element empty?
                             */
                            public virtual void setEmpty(bool isEmpty)
                            {
                                _isEmpty = isEmpty;
                            }

                            /**
                             * Check if the current element contains only a text node (not an empty node).
                             * @return Does this element contains only a text node ?
                             */
                            public virtual bool containsJustText()
                            {
                                return _containsJustText;
                            }

                            /// <summary>
                            /// Cleared by every child that is not plain text (elements, comments,
                            /// processing instructions, CDATA, entity references and character
                            /// entities). writeCharacters never clears it, so an element holding
                            /// only text gets its end tag on the same line as that text.
                            /// </summary>
                            public virtual void setContainsJustText(bool containsJustText)
                            {
                                _containsJustText = containsJustText;
                            }

                            /**
                             * Gets the qualified name of this element.
                             * @return The qualified name
                             */
                            public virtual System.String getQualifiedName()
                            {
                                java.lang.StringBuffer qName = new java.lang.StringBuffer();
                                // The element prefix is looked up from its own URI. A null prefix
                                // bound to a URI leaves the name unprefixed.
                                if (_uriToPrefixMap != null && _uri != null && _uriToPrefixMap.get(_uri) != null)
                                {
                                    qName.append(_uriToPrefixMap.get(_uri));
                                    qName.append(":");
                                }
                                qName.append(_localName);
                                return qName.ToString();
                            }

                            /**
                             * Returns a string representation.
                             * @return The string representation
                             */
                            public override System.String ToString()
                            {
                                java.lang.StringBuffer sb = new java.lang.StringBuffer();
                                sb.append("[");
                                if (_uri != null)
                                {
                                    sb.append("{");
                                    sb.append(_uri);
                                    sb.append("}");
                                    sb.append(getQualifiedName());
                                }
                                sb.append(" ");
                                sb.append(_uriToPrefixMap);
                                sb.append("]");
                                return sb.ToString();
                            }

                            ////////////////////////////////////////////////////////////
                            // Attributes
                            ////////////////////////////////////////////////////////////

                            /**
                             * Map of uri to prefix values.
                             */
                            private java.util.Map _uriToPrefixMap;
                            /**
                             * The local name of this element.
                             */
                            private System.String _localName;
                            /**
                             * The namespace name uri.
                             */
                            private System.String _uri;
                            /**
                             * The emptyness property.
                             */
                            private bool _isEmpty;
                            private bool _containsJustText;
                        }

                        //
                        // Attribute class
                        //

                        /**
                         * Internal class which describes an attribute.
                         */
                        [vjslib.cor.JavaInterfaces("1;java/lang/Comparable;")]
                        private class Attribute : java.lang.Comparable
                        {
                            /**
                             * Creates a new attribute.
                             * @param localName The local name of the attribute
                             * @param uri The namespace uri of the attribute
                             * @param prefix The prefix of the attribute
                             * @param value The value of the attribute
                             */
                            public Attribute(System.String localName, System.String uri, System.String prefix, System.String value)
                            {
                                _localName = localName;
                                _uri = uri;
                                _prefix = prefix;
                                _value = value;
                            }

                            /**
                             * Gets the local name of this attribute.
                             * @return The local name
                             */
                            public virtual System.String getLocalName()
                            {
                                return _localName;
                            }

                            /**
                             * Gets the namespace uri of this attribute.
                             * @return The namespace uri
                             */
                            public virtual System.String getUri()
                            {
                                return _uri;
                            }

                            /**
                             * Gets the prefix of this attribute.
                             * @return The prefix
                             */
                            public virtual System.String getPrefix()
                            {
                                return _prefix;
                            }

                            /**
                             * Gets the value of this attribute.
                             * @return The value
                             */
                            public virtual System.String getValue()
                            {
                                return _value;
                            }

                            /**
                             * Gets the qualified name of this attribute.
                             * @return The qualified name
                             */
                            public virtual System.String getQualifiedName()
                            {
                                java.lang.StringBuffer prefixedName = new java.lang.StringBuffer();
                                if (_prefix != null)
                                {
                                    prefixedName.append(_prefix);
                                    prefixedName.append(":");
                                }
                                prefixedName.append(_localName);
                                return prefixedName.ToString();
                            }

                            /**
                             * Determines if a specified object is equals to this attribute.
                             * @return Is the specified object equals to this attribute?
                             */
                            public override bool Equals(System.Object o)
                            {
                                if (o is Attribute)
                                {
                                    Attribute cmp_att = (Attribute)o;
                                    // Identity is the local name plus the prefix, so the same name
                                    // under two prefixes that are bound to one URI is not caught
                                    // as a duplicate.
                                    if (vjslib.lang.StringImpl.equals(_localName, cmp_att._localName)
                                        && ((_prefix == null) ? (cmp_att._prefix == null) : vjslib.lang.StringImpl.equals(_prefix, cmp_att._prefix)))
                                        return true;
                                }
                                return false;
                            }
                            /**
                             * Returns a hashcode suitable for this attribute,
                             * consistent with the equals contract.
                             */
                            public override int GetHashCode()
                            {
                                // Uses the same fields as Equals, so equal attributes hash alike.
                                // A null prefix adds a fixed 1.
                                return
                                    vjslib.lang.StringImpl.hashCode(_localName)
                                    ^ ((_prefix == null) ? 1 : vjslib.lang.StringImpl.hashCode(_prefix));
                            }

                            /**
                             * Compares this attribute to another object.
                             * @return The result of the comparison
                             */
                            public virtual int compareTo(System.Object o)
                            {
                                // The ordering is by qualified name. It assumes the other object
                                // is an Attribute and throws a cast error otherwise.
                                return vjslib.lang.StringImpl.compareTo(getQualifiedName(), ((Attribute)o).getQualifiedName());
                            }

                            /**
                             * The local name of this attribute.
                             */
                            private System.String _localName;
                            /**
                             * The namespace uri of this attribute.
                             */
                            private System.String _uri;
                            /**
                             * The prefix of this attribute.
                             */
                            private System.String _prefix;
                            /**
                             * The value of this attribute.
                             */
                            private System.String _value;
                        }
                    }
                }
            }
        }
    }
}
