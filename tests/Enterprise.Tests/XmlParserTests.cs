/*
 * Tests the XML parser package through its writer, name checks, readers and DOM printer. TempFile
 * and Text supply inputs as files or in-memory strings. The writer tests go through a factory with
 * string options, and check both the exact text written and the refusal of output that is not well
 * formed. Reader tests cover the DOM reader and its printer, the SAX reader, error positions,
 * passed-on I/O failures and DTD validation. Recorder acts as both content handler and error
 * handler and records what the readers report.
 */
using System.Collections.Generic;
using com.quavanex.xmlparser.stream;
using com.quavanex.xmlparser.stream.impl;
using com.quavanex.xmlparser.xmlutils;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>The XML parser (com.quavanex.xmlparser): the XML writer, the DOM, SAX and validating readers and the DOM printer.</summary>
    public class XmlParserTests
    {
        private static string TempFile(string name, string text)
        {
            // Each file gets its own directory, so a DTD and the documents naming it can sit side
            // by side.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "xmlparser-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string path = System.IO.Path.Combine(dir, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The source has no system id, so nothing in the string can resolve relative references.
        /// </summary>
        private static org.xml.sax.InputSource Text(string xml) => new org.xml.sax.InputSource(new java.io.StringReader(xml));

        [Fact]
        public void WriterWritesIndentedSortedEscapedXml()
        {
            // The factory implementation is loaded by class name from Factory.IMPL_DS.
            Factory factory = (Factory)java.lang.Class.forName(Factory.IMPL_DS).newInstance();
            var bytes = new java.io.ByteArrayOutputStream();
            var options = new java.util.HashMap();
            options.put(Factory.OPT_CATINDENTATION, "2");
            options.put(Factory.OPT_LINESEPARATOR, "\n");
            // With sorting on, by is written before id even though id was added first.
            options.put(Factory.OPT_SORTATTRIBUTES, "true");
            IWriter writer = factory.createWriter(factory.createOutputSource(bytes), options);
            writer.writeStartDocument(false);
            writer.writeStartElement("order");
            writer.writeAttribute("id", "7");
            writer.writeAttribute("by", "a<\"b&");
            writer.writeStartElement("line");
            writer.writeCharacters("2 < 3 & 4");
            writer.writeEndElement();
            writer.writeStartElement("note");
            // The open note and order are closed by writeEndDocument, and the empty note comes out
            // as <note/>.
            writer.writeEndDocument();

            // In the attribute, a<"b& becomes a&lt;&quot;b&amp;. In the text only < and & are
            // escaped, so 2 < 3 & 4 becomes 2 &lt; 3 &amp; 4.
            Assert.Equal("<?xml version=\"1.0\" ?>\n<order by=\"a&lt;&quot;b&amp;\" id=\"7\">\n  <line>2 &lt; 3 &amp; 4</line>\n  <note/>\n</order>\n",
                bytes.toString("UTF-8"));
            // Once the document has ended, no further element may start.
            Assert.Throws<NotWellFormedException>(() => writer.writeStartElement("late"));
        }

        [Fact]
        public void WriterRefusesWhatIsNotWellFormed()
        {
            var factory = new FactoryImpl();
            // Null options are accepted here.
            IWriter writer = factory.createWriter(factory.createOutputSource(new java.io.ByteArrayOutputStream()), null);
            Assert.Throws<NotWellFormedException>(() => writer.writeCharacters("no element yet"));
            // An element name may not start with a digit.
            Assert.Throws<NotWellFormedException>(() => writer.writeStartElement("1st"));
            writer.writeStartElement("a");
            writer.writeAttribute("x", "1");
            // Writing x twice on one element is refused.
            Assert.Throws<NotWellFormedException>(() => writer.writeAttribute("x", "2"));
            Assert.Throws<NotWellFormedException>(() => writer.writeComment("a--b"));
            // XML written in upper case is still refused as a processing-instruction target.
            Assert.Throws<NotWellFormedException>(() => writer.writeProcessingInstruction("XML", "v"));
            // U+0007 is not a legal XML character.
            Assert.Throws<NotWellFormedException>(() => writer.writeCharacters("bell\u0007"));
        }

        [Fact]
        public void NameChecksFollowTheXmlCharacterClasses()
        {
            // Colons, dots, hyphens and digits are allowed after the first character.
            Assert.True(XMLTokens.isValidName("_a:b.c-1"));
            Assert.True(XMLTokens.isValidName("\u00e9t\u00e9"));
            Assert.False(XMLTokens.isValidName("1abc"));
            Assert.False(XMLTokens.isValidName(""));
            // An NCName may not contain a colon.
            Assert.False(XMLTokens.isValidNCName("a:b"));
            Assert.True(XMLTokens.isValidPubid("-//ACME//DTD Order 1.0//EN"));
            Assert.False(XMLTokens.isValidPubid("a{b}"));
            // A surrogate pair and a tab both count as valid characters.
            Assert.True(XMLTokens.isValidXmlValue("tab\tand \ud83d\ude00"));
            Assert.False(XMLTokens.isValidXmlValue("bell\u0007"));
        }

        [Fact]
        public void ParsesToDomAndPrintsIt()
        {
            var reader = new XMLReader();
            reader.parse(Text("<order id=\"7\"><line n=\"1\">2 &lt; 3</line><line n=\"2\"/></order>"));
            org.w3c.dom.Document document = reader.getDocument();
            org.w3c.dom.Element root = document.getDocumentElement();
            Assert.Equal("order", root.getTagName());
            org.w3c.dom.NodeList lines = document.getElementsByTagName("line");
            Assert.Equal(2, lines.getLength());
            Assert.Equal("2", ((org.w3c.dom.Element)lines.item(1)).getAttribute("n"));
            // The &lt; entity arrives decoded as <.
            Assert.Equal("2 < 3", root.getFirstChild().getFirstChild().getNodeValue());
            // The input has no whitespace between elements, so the two lines are direct siblings.
            Assert.Same(lines.item(1), root.getFirstChild().getNextSibling());

            var bytes = new java.io.ByteArrayOutputStream();
            new XMLWriter(bytes, "\n").print(document);
            // The declaration line ends with the platform newline, while the later breaks use the
            // "\n" passed in. The empty line element is printed as a start and end tag pair.
            Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + System.Environment.NewLine
                + "<order id=\"7\"><line n=\"1\">2 &lt; 3</line>\n<line n=\"2\"></line>\n</order>\n", bytes.ToString());
        }

        [Fact]
        public void MalformedDocumentIsReportedWithItsPosition()
        {
            var reader = new XMLReader();
            var handler = new Recorder();
            reader.setErrorHandler(handler);
            reader.parse(Text("<a>\n<b></a>"));
            // With an error handler set, parse returns and the single fatal error is recorded.
            Assert.Single(handler.fatal);
            Assert.Equal(2, handler.fatal[0].getLineNumber());
            Assert.True(handler.fatal[0].getColumnNumber() > 0);
        }

        [Fact]
        public void ReadersPassOnADocumentThatCannotBeRead()
        {
            // The URI names a file that does not exist inside a directory that does.
            string missing = new System.Uri(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(TempFile("a.xml", "<a/>")), "missing.xml")).AbsoluteUri;
            Assert.Throws<java.io.FileNotFoundException>(() => new SAXReader().parse(new org.xml.sax.InputSource(missing)));
            Assert.Throws<java.io.FileNotFoundException>(() => new XMLReader().parse(new org.xml.sax.InputSource(missing)));
            var closed = new java.io.PipedInputStream();
            closed.close();
            // Reading from the closed pipe fails, and V5DOMParser lets that IOException through.
            Assert.Throws<java.io.IOException>(() => new V5DOMParser(new XMLReader()).parse(closed));
        }

        [Fact]
        public void SaxReaderReportsElementsAndStopsEarly()
        {
            var reader = new SAXReader();
            var handler = new Recorder { stopAt = "stop" };
            reader.setContentHandler(handler);
            byte[] xml = System.Text.Encoding.UTF8.GetBytes("<l:list xmlns:l=\"urn:l\"><item>a</item><item k=\"v\">b</item><stop/><item>c</item></l:list>");
            // The bytes are reinterpreted as sbyte[] because the Java stream takes signed bytes.
            reader.parse(new java.io.ByteArrayInputStream((sbyte[])(System.Array)xml));
            // Each event gives the namespace URI in braces, so the unprefixed item has an empty
            // URI. Events stop at stop, and the later item c never appears.
            Assert.Equal(new[] { "{urn:l}list", "{}item", "a", "{}item k=v", "b", "{}stop" }, handler.events);
        }

        [Fact]
        public void ValidatingReaderReportsWhereTheDocumentBreaksItsDtd()
        {
            // The DTD requires attribute n on every line.
            string dtd = TempFile("order.dtd", "<!ELEMENT order (line+)>\n<!ELEMENT line (#PCDATA)>\n<!ATTLIST line n CDATA #REQUIRED>\n");
            string dir = System.IO.Path.GetDirectoryName(dtd);
            string valid = System.IO.Path.Combine(dir, "valid.xml"), invalid = System.IO.Path.Combine(dir, "invalid.xml");
            System.IO.File.WriteAllText(valid, "<!DOCTYPE order SYSTEM \"order.dtd\">\n<order><line n=\"1\">x</line></order>");
            System.IO.File.WriteAllText(invalid, "<!DOCTYPE order SYSTEM \"order.dtd\">\n<order>\n<line>x</line>\n</order>");

            var reader = new XMLValidatingReader();
            var output = new java.io.ByteArrayOutputStream();
            java.io.PrintStream old = java.lang.System.@out;
            java.lang.System.setOut(new java.io.PrintStream(output, true));
            try
            {
                reader.parse(new org.xml.sax.InputSource(new System.Uri(valid).AbsoluteUri));
                // A valid document prints nothing.
                Assert.Equal("", output.ToString());
                reader.parse(new org.xml.sax.InputSource(new System.Uri(invalid).AbsoluteUri));
            }
            finally { java.lang.System.setOut(old); }
            // The validating reader prints its errors to standard output, which is why output was
            // captured.
            Assert.Contains("Received a parsing error", output.ToString());
            Assert.Contains("Line: 3", output.ToString());
            // A document is still built even though validation failed.
            Assert.Equal("order", reader.getDocument().getDocumentElement().getTagName());
        }

        private sealed class Recorder : org.xml.sax.ContentHandler, org.xml.sax.ErrorHandler
        {
            public readonly List<string> events = new List<string>();
            public readonly List<org.xml.sax.SAXParseException> fatal = new List<org.xml.sax.SAXParseException>();
            public string stopAt;

            public void startElement(string uri, string localName, string qName, org.xml.sax.Attributes atts)
            {
                string e = "{" + uri + "}" + localName;
                for (int i = 0; i < atts.getLength(); i++) e += " " + atts.getQName(i) + "=" + atts.getValue(i);
                events.Add(e);
                // The match is on qName, so stopping at a prefixed element needs the prefix in
                // stopAt. SAXStoppingException ends parsing without the reader throwing.
                if (qName == stopAt) throw new SAXStoppingException();
            }
            public void characters(char[] ch, int start, int length) => events.Add(new string(ch, start, length));
            public void fatalError(org.xml.sax.SAXParseException e) => fatal.Add(e);
            public void error(org.xml.sax.SAXParseException e) { }
            public void warning(org.xml.sax.SAXParseException e) { }
            public void setDocumentLocator(org.xml.sax.Locator l) { }
            public void startDocument() { }
            public void endDocument() { }
            public void startPrefixMapping(string prefix, string uri) { }
            public void endPrefixMapping(string prefix) { }
            public void endElement(string uri, string localName, string qName) { }
            public void ignorableWhitespace(char[] ch, int start, int length) { }
            public void processingInstruction(string target, string data) { }
            public void skippedEntity(string name) { }
        }
    }
}
