/*
 * Runs command-line tools through Launcher.Main with java.lang.System.out or err captured, and
 * builds request and response messages whose ToString output is parsed with System.Xml. Run swaps
 * one stream for a PrintStream over a byte buffer and restores it in finally, so later tests print
 * normally even after a failed assertion. Xml parses a message and lets the tests query it with
 * XPath, so malformed output or wrong escaping fails the test. The shared Xsl stylesheet serves
 * both the file-based tool test and the in-memory transform test.
 */
using System.IO;
using System.Xml;
using Xunit;
using java.util;
using com.quavanex.lcajnavmessage.request;
using com.quavanex.lcajnavmessage.response;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.lcajnavmessage.xml;

namespace Enterprise.Tests
{
    [Collection("java.lang.System")]
    public class LcajNavMessageTests
    {
        /// <summary>
        /// The PrintStream flushes automatically, so the buffer holds all output when it is decoded
        /// as UTF-8. Every tool run, usage output included, is expected to exit with 0.
        /// </summary>
        private static string Run(bool err, params string[] args)
        {
            var buf = new java.io.ByteArrayOutputStream();
            var old = err ? java.lang.System.err : java.lang.System.@out;
            if (err) java.lang.System.setErr(new java.io.PrintStream(buf, true));
            else java.lang.System.setOut(new java.io.PrintStream(buf, true));
            try { Assert.Equal(0, Launcher.Main(args)); }
            finally { if (err) java.lang.System.setErr(old); else java.lang.System.setOut(old); }
            return buf.toString("UTF-8");
        }

        /// <summary>
        /// LoadXml throws on output that is not well-formed, which is itself part of each check.
        /// </summary>
        private static XmlDocument Xml(object message)
        {
            var doc = new XmlDocument();
            doc.LoadXml(message.ToString());
            return doc;
        }

        /// <summary>
        /// Emits one Table whose count attribute is the number of Object elements, with one Row per
        /// Object: id from PortalUID, text from the Object's content.
        /// </summary>
        private const string Xsl =
            "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
            "<xsl:template match='/'><Table count='{count(//Object)}'><xsl:for-each select='//Object'>" +
            "<Row id='{@PortalUID}'><xsl:value-of select='.'/></Row></xsl:for-each></Table></xsl:template></xsl:stylesheet>";

        [Fact]
        public void XslTransformToolPrintsTheTransformedXml()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, "a.xml"), "<List><Object PortalUID='p1'>Bolt &amp; nut</Object><Object PortalUID='p2'>Wheel</Object></List>");
            File.WriteAllText(Path.Combine(dir, "b.xsl"), Xsl);
            string text = Run(false, "com.quavanex.lcajnavmessage.utils.XSLTransformUtils",
                "-xml", Path.Combine(dir, "a.xml"), "-xsl", Path.Combine(dir, "b.xsl"));
            var doc = new XmlDocument();
            // Trim drops whitespace around the printed document before parsing.
            doc.LoadXml(text.Trim());
            Assert.Equal("2", doc.DocumentElement.GetAttribute("count"));
            // The &amp; in the input file must come back as a plain ampersand in the row text.
            Assert.Equal("Bolt & nut", doc.SelectSingleNode("/Table/Row[@id='p1']").InnerText);
        }

        [Fact]
        public void XslTransformToolWithoutXslPrintsUsage()
        {
            // Without -xsl the tool prints usage to err, which Run captures instead of out.
            Assert.Contains("usage:  XSLTransformUtils -xml <xml_file_name> -xsl <xsl_file_name>",
                Run(true, "com.quavanex.lcajnavmessage.utils.XSLTransformUtils", "-xml", "a.xml"));
        }

        [Fact]
        public void TransformGivesTheResultNodeOrNullForABadStylesheet()
        {
            string xml = "<List><Object PortalUID='p1'/></List>";
            // The transform returns the result's root node, here Table.
            Assert.Equal("Table", XSLTransformUtils.runXSLTransform(Xsl, xml).getTag());
            var err = java.lang.System.err;
            // Err is silenced while the bad stylesheet is run and restored afterwards; the
            // transform then returns null.
            java.lang.System.setErr(new java.io.PrintStream(new java.io.ByteArrayOutputStream()));
            try { Assert.Null(XSLTransformUtils.runXSLTransform("<notxsl/>", xml)); }
            finally { java.lang.System.setErr(err); }
        }

        [Fact]
        public void SampleRequestAndResponsePrintAsXml()
        {
            string request = Run(false, "com.quavanex.lcajnavmessage.xml.BaseXmlRequest");
            // The sample request prints three documents separated by blank lines; the third is the
            // Testing request checked below.
            string[] parts = request.Trim().Split(System.Environment.NewLine + System.Environment.NewLine);
            Assert.Equal(3, parts.Length);
            var testing = new XmlDocument();
            testing.LoadXml(parts[2]);
            Assert.Equal(3, testing.SelectNodes("/Request/Testing/Parameter").Count);
            Assert.Equal("some data", testing.SelectSingleNode("/Request/Testing/Parameter[@Name='arg1']").InnerText);

            var response = new XmlDocument();
            response.LoadXml(Run(false, "com.quavanex.lcajnavmessage.xml.BaseXmlResponse"));
            Assert.Equal("true", ((XmlElement)response.SelectSingleNode("/Response/LoadXmlData")).GetAttribute("addDataToModel"));
            Assert.Equal(4, response.SelectNodes("/Response/LoadXmlData/SDM/ECO/property").Count);
        }

        [Fact]
        public void EveryRequestAndResponseBuildsWellFormedXml()
        {
            // The note value holds <, & and quotes, so the checks below show these are escaped on
            // output and read back unchanged.
            var ps = new Hashtable();
            ps.put("server", "127.0.0.1");
            ps.put("note", "a < b & \"c\"");
            string[] puids = { "p1", "p2", "p3" };

            var doc = Xml(new GetObjectList_request("p1"));
            Assert.Equal("p1", ((XmlElement)doc.SelectSingleNode("/Request/GetObjectList/Object")).GetAttribute("PortalUID"));
            // The one-argument form writes no NodeID attribute.
            Assert.False(((XmlElement)doc.SelectSingleNode("//Object")).HasAttribute("NodeID"));
            Assert.Equal("n1", ((XmlElement)Xml(new GetObjectList_request("p1", "n1")).SelectSingleNode("//Object")).GetAttribute("NodeID"));
            Assert.Equal(3, Xml(new GetObjectList_request(puids)).SelectNodes("/Request/GetObjectList/Object").Count);

            doc = Xml(new ExecuteCommand_request(puids, new[] { "n1" }, "Delete", ps));
            Assert.Equal("Delete", ((XmlElement)doc.SelectSingleNode("/Request/ExecuteCommand")).GetAttribute("Command"));
            Assert.Equal("a < b & \"c\"", doc.SelectSingleNode("//Parameter[@Name='note']").InnerText);
            Assert.Equal(3, doc.SelectNodes("//Object").Count);
            // Only one node id is given for three objects, so exactly one Object carries NodeID.
            Assert.Equal(1, doc.SelectNodes("//Object[@NodeID]").Count);

            doc = Xml(new ExpandObject_request("p1", new[] { "Child", "Link" }, ps));
            // The link-type array is joined with commas; a null parameter table adds no Parameter
            // elements.
            Assert.Equal("Child,Link", ((XmlElement)doc.SelectSingleNode("/Request/ExpandObject")).GetAttribute("LinkType"));
            Assert.Equal(2, doc.SelectNodes("/Request/ExpandObject/Parameter").Count);
            Assert.Equal("Child", ((XmlElement)Xml(new ExpandObject_request("p1", "Child", null)).SelectSingleNode("//ExpandObject")).GetAttribute("LinkType"));

            Assert.Single(Xml(new GetObjectLinks_request("p1")).SelectNodes("/Request/GetObjectLinks/Object[@PortalUID='p1']"));
            Assert.Equal(3, Xml(new GetObjectCommands_request(puids)).SelectNodes("/Request/GetObjectCommands/Object").Count);
            Assert.Single(Xml(new GetObjectCommands_request("p1")).SelectNodes("/Request/GetObjectCommands/Object"));

            doc = Xml(new SendGraph_request(ps, "<Graph><Node id='1'/><Node id='2'/></Graph>"));
            // The graph string is embedded as elements, not as escaped text, so XPath can reach
            // its Node children.
            Assert.Equal(2, doc.SelectNodes("/Request/SendGraph/Graph/Node").Count);
            Assert.Equal(2, doc.SelectNodes("/Request/SendGraph/Parameter").Count);
            Assert.Single(Xml(new LoadSession_request("<Session user='u'/>")).SelectNodes("/Request/LoadSession/Session[@user='u']"));

            var pairs = new Hashtable();
            pairs.put("c1", "Open");
            pairs.put("c2", "Delete");
            // Each Command or LinkType must match one of the two key/label pairs, so a count of 2
            // shows both entries came out with ID from the key and Label from the value.
            const string each = "[(@ID='c1' and @Label='Open') or (@ID='c2' and @Label='Delete')]";
            Assert.Equal(2, Xml(new ObjectCommands_response(pairs)).SelectNodes("/Response/ObjectCommands/Command" + each).Count);
            Assert.Equal(2, Xml(new ObjectLinks_response(pairs)).SelectNodes("/Response/ObjectLinks/LinkType" + each).Count);
            Assert.Equal(3, Xml(new ReloadNodes_response(puids)).SelectNodes("/Response/ReloadNodes/Object").Count);

            doc = Xml(new ObjectList_response("p1", pairs));
            // One PortalUID gives Count 1; each pair becomes an Attribute child keyed by ID.
            Assert.Equal("1", ((XmlElement)doc.SelectSingleNode("/Response/ObjectList/InstanceData")).GetAttribute("Count"));
            Assert.Equal("Delete", doc.SelectSingleNode("//Object[@PortalUID='p1']/Attribute[@ID='c2']").InnerText);

            // Each _name call opens an element and the matching name_ call closes it, so calls
            // must nest; the two inner objrefs give the children relationship a Count of 2.
            var tree = new ObjectTree_response();
            tree._struct();
            tree._objref("p1");
            tree._relate("children");
            tree._objref("p2"); tree.objref_();
            tree._objref("p3"); tree.objref_();
            tree.relate_();
            tree.objref_();
            tree.struct_();
            tree.elem_();
            tree.root_();
            doc = Xml(tree);
            Assert.Equal("2", ((XmlElement)doc.SelectSingleNode("/Response/ObjectTree/StructureData/ObjectReference/Relationship[@Name='children']")).GetAttribute("Count"));

            // A bare node is wrapped under a Response or Request root.
            var node = AppletXmlNode.createNode(new java.io.StringReader("<ObjectLinks><LinkType ID='l'/></ObjectLinks>"));
            Assert.Single(Xml(new BaseXmlResponse(node)).SelectNodes("/Response/ObjectLinks/LinkType"));
            Assert.Single(Xml(new BaseXmlRequest(node)).SelectNodes("/Request/ObjectLinks/LinkType"));
            // A node already rooted at Response is not wrapped a second time.
            var response = AppletXmlNode.createNode(new java.io.StringReader("<Response><ReloadNodes/></Response>"));
            Assert.Single(Xml(new BaseXmlResponse(response)).SelectNodes("/Response/ReloadNodes"));
        }

        [Fact]
        public void EncodeAndDecodeRoundTrip()
        {
            string s = "Part 1/ü&€.CATPart";
            // Space becomes +, / and & are percent-encoded, ü and € become their UTF-8 bytes, and
            // letters, digits and the dot stay as they are.
            Assert.Equal("Part+1%2F%C3%BC%26%E2%82%AC.CATPart", EncodeDecodeString.encode(s));
            Assert.Equal(s, EncodeDecodeString.decode(EncodeDecodeString.encode(s)));
        }
    }
}
