/*
 * Builds a small two-class data set and checks that it comes back equal after being written as XML
 * with its XSD, as XML with the schema inline, and as binary. It also checks how schema location,
 * validation, fast parsing and the XSD cache change what parsing accepts. Features and schema
 * location are set through static calls on Replica, so every test shares them. Dispose turns them
 * off and clears the location, so no test inherits another's settings. BuildParts supplies the
 * data and Parse reads XML into a new Replica under whatever settings are current.
 */
using System.IO;
using Xunit;
using com.quavanex.catjsystem.catjsyxmlparser;
using com.quavanex.pprgenericws.pprreplica;
using com.quavanex.pprgenericws.pprreplica.dsattributes;

namespace Enterprise.Tests
{
    public class ReplicaTests : System.IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder for XSD
        /// files.
        /// </summary>
        private readonly string _dir;

        public ReplicaTests()
        {
            // The "N" format gives 32 hex digits without hyphens, which keeps folder names unique
            // across tests.
            _dir = Path.Combine(Path.GetTempPath(), "replica-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // These settings are static, so without this reset a test that enabled validation or
            // the cache would change how later tests parse.
            Replica.setFeature(Replica.FASTPARSER, false);
            Replica.setFeature(Replica.XSDCACHE, false);
            Replica.setFeature(Replica.VALIDATEXML, false);
            Replica.setSchemaLocation(null);
            Directory.Delete(_dir, true);
        }

        // Parts (values of several types, a restricted string, dsattributes) and Assemblies (a
        // subclass with a shared and a composed relationship).
        private static Replica BuildParts()
        {
            Replica replica = new Replica("Parts");
            ClassDef part = new ClassDef("Part");
            part.setUuid("0123456789abcdef0123456789abcdef");
            part.setSoftwareVisibility(Visibility.Public);
            AttributeDef name = new AttributeDef("name", AttributeType.String);
            // The name is mandatory, unique and at most 16 characters; the validation test relies
            // on that limit.
            name.setMandatory(true);
            name.setMaxLength(16);
            name.setUnicity(true);
            part.getAttributes().add(name);
            part.getAttributes().add(new AttributeDef("count", AttributeType.Integer));
            part.getAttributes().add(new AttributeDef("weight", AttributeType.Double));
            part.getAttributes().add(new AttributeDef("made", AttributeType.Date));
            part.getAttributes().add(new AttributeDef("spare", AttributeType.Boolean));
            part.getAttributes().add(new AttributeDef("data", AttributeType.Binary));
            AttributeDef tags = new AttributeDef("tags", AttributeType.String);
            tags.setMultiValuation(true);
            part.getAttributes().add(tags);
            replica.getModels().add(new Model(part));

            ClassDef assembly = new ClassDef("Assembly");
            // Assembly inherits Part's attributes, which is why cart can set "name" below.
            assembly.setSuperName("Part");
            AttributeDef main = new AttributeDef("main", AttributeType.Relationship);
            main.setAggregationType(AggregationType.Shared);
            assembly.getAttributes().add(main);
            AttributeDef pieces = new AttributeDef("pieces", AttributeType.Relationship);
            pieces.setMultiValuation(true);
            // The multi-valued pieces relationship is limited to Part targets; main has no target
            // names.
            pieces.setTargetNames(new[] { "Part" });
            assembly.getAttributes().add(pieces);
            replica.getModels().add(new Model(assembly));

            // Models are looked up by class name, so both must be added before this.
            Model parts = replica.getModels().getItem("Part");
            Instance wheel = parts.createInstance();
            wheel.setID("W-1");
            // The ampersand and angle brackets check that escaping survives the XML round trip.
            wheel.setValue("name", "wheel & <hub>");
            wheel.setValue("count", new java.lang.Integer(4));
            wheel.setValue("weight", new java.lang.Double(2.5));
            wheel.setValue("made", new java.util.Date(1700000000123L));
            wheel.setValue("spare", java.lang.Boolean.TRUE);
            wheel.setValue("data", new sbyte[] { 1, -2, 3 });
            wheel.setValue("tags", new[] { "round", "black rubber" });
            Instance axle = parts.createInstance();
            // The axle's ID is bytes while the wheel's is a string; cart and bolt get no ID.
            axle.setID(new sbyte[] { 9, 8 });
            axle.setValue("name", "axle");

            Instance cart = replica.getModels().getItem("Assembly").createInstance();
            cart.setValue("name", "cart");
            // Axle is the second Part instance, so after parsing, main must resolve to Part
            // instance 1.
            cart.setValue("main", axle);
            Instance bolt = parts.createInstance();
            bolt.setValue("name", "bolt");
            // Taking bolt out of the Part model's instance list leaves it reachable only through
            // cart's pieces.
            parts.getInstances().removeInternal(bolt);
            cart.setValue("pieces", new[] { bolt });
            return replica;
        }

        /// <summary>
        /// The result depends on the static schema location and features in force when this is
        /// called.
        /// </summary>
        private Replica Parse(string xml)
        {
            Replica replica = new Replica();
            replica.parse(new java.io.StringReader(xml));
            return replica;
        }

        [Fact]
        public void ADataSetWrittenAsXmlAndXsdIsParsedBackEqual()
        {
            Replica replica = BuildParts();
            java.io.StringWriter writer = new java.io.StringWriter();
            replica.marshall(writer, false, true);
            string xml = writer.ToString();
            // the formatter of getXml changes the layout only
            Assert.Equal(replica.getXml(false).Replace("\n", "").Replace("\t", ""), xml);
            // The XSD file takes the replica's name, Parts, and the schema location must point to
            // its folder for the parse below to find it.
            File.WriteAllText(Path.Combine(_dir, "Parts.xsd"), replica.getXsd());
            Replica.setSchemaLocation(_dir);

            Replica back = Parse(xml);
            Assert.Equal("Parts", back.getName());
            Assert.True(replica.isEqual(back));
            // Index 0 is the wheel, the first instance created.
            Instance wheel = back.getModels().getItem("Part").getInstances().getItem(0);
            Assert.Equal("wheel & <hub>", wheel.getValue("name"));
            Assert.Equal(4, ((java.lang.Integer) wheel.getValue("count")).intValue());
            Assert.Equal(new[] { "round", "black rubber" }, (string[]) wheel.getValue("tags"));
            Instance cart = back.getModels().getItem("Assembly").getInstances().getItem(0);
            // Assert.Same requires main to resolve to the very object held as Part instance 1, the
            // axle, not an equal copy.
            Assert.Same(back.getModels().getItem("Part").getInstances().getItem(1), cart.getValue("main"));
            Assert.Equal(16, back.getModels().getItem("Part").getClassDef().getAttributes().getItem("name").getMaxLength());

            // the schema written inline, without a file
            Replica.setSchemaLocation(null);
            // With the schema embedded by getXml(true), parsing succeeds without any schema
            // location.
            Assert.True(replica.isEqual(Parse(replica.getXml(true))));
        }

        [Fact]
        public void ASharedRelationshipToAComposedChildIsWrittenAndReadBack()
        {
            Replica replica = BuildParts();
            Instance cart = replica.getModels().getItem("Assembly").getInstances().getItem(0);
            // Main now points at bolt, which is held only in cart's pieces, so after parsing, both
            // attributes must reference one instance.
            cart.setValue("main", ((Instance[]) cart.getValue("pieces"))[0]);
            Instance back = Parse(replica.getXml(true)).getModels().getItem("Assembly").getInstances().getItem(0);
            Assert.Same(((Instance[]) back.getValue("pieces"))[0], back.getValue("main"));
        }

        [Fact]
        public void ADocumentBreakingItsSchemaIsReportedWhenValidating()
        {
            Replica replica = BuildParts();
            File.WriteAllText(Path.Combine(_dir, "Parts.xsd"), replica.getXsd());
            // DSATTRIBUTE.xsd is copied beside Parts.xsd from resources/xsd under the test output
            // folder.
            File.Copy(Path.Combine(System.AppContext.BaseDirectory, "resources", "xsd", "DSATTRIBUTE.xsd"),
                      Path.Combine(_dir, "DSATTRIBUTE.xsd"));
            Replica.setSchemaLocation(_dir);
            string xml = replica.getXml(false);
            // "a much too long axle" has 20 characters, over the 16 allowed for name.
            string tooLong = xml.Replace("<name>axle</name>", "<name>a much too long axle</name>");

            // With validation on, the intact document still parses equal, while the overlong name
            // and a non-integer count both throw.
            Replica.setFeature(Replica.VALIDATEXML, true);
            Assert.True(replica.isEqual(Parse(xml)));
            ParserException e = Assert.Throws<ParserException>(() => Parse(tooLong));
            Assert.Contains("name", e.getMessage());
            Assert.Throws<ParserException>(() => Parse(xml.Replace("<count>4</count>", "<count>four</count>")));

            // read lightly, or without validation, the length is not checked
            Replica.setFeature(Replica.FASTPARSER, true);
            Assert.Equal("a much too long axle",
                         Parse(tooLong).getModels().getItem("Part").getInstances().getItem(1).getValue("name"));
            Replica.setFeature(Replica.FASTPARSER, false);
            Replica.setFeature(Replica.VALIDATEXML, false);
            // With both features off, the overlong name parses without an exception.
            Parse(tooLong);
            // a mandatory attribute left out is reported all the same
            Assert.Contains("name", Assert.Throws<ParserException>(() => Parse(xml.Replace("<name>axle</name>", ""))).getMessage());
        }

        [Fact]
        public void BinaryFormGivesBackAnEqualReplica()
        {
            Replica replica = BuildParts();
            // The flag chooses packed or plain bytes, and each form must be read back with the
            // same flag; for this data the packed form is shorter.
            sbyte[] packed = Replica.getBinaryFromReplica(replica, true);
            sbyte[] plain = Replica.getBinaryFromReplica(replica, false);
            Assert.True(packed.Length < plain.Length);
            Replica back = Replica.getReplicaFromBinary(packed, true);
            Assert.True(replica.isEqual(back));
            Assert.True(replica.isEqual(Replica.getReplicaFromBinary(plain, false)));
            // Identical XML shows that order and values are kept, not just equality.
            Assert.Equal(replica.getXml(false), back.getXml(false));

            // listeners come back: an attribute added to the superclass reaches the subclass and
            // the instances of both
            back.getModels().getItem("Part").getClassDef().getAttributes().add(new AttributeDef("color", AttributeType.String));
            Instance cart = back.getModels().getItem("Assembly").getInstances().getItem(0);
            cart.setValue("color", "red");
            Assert.Equal("cart", cart.getValue("name"));
            // Color appears before main, so the inherited attribute is written ahead of the
            // subclass's own attributes.
            Assert.Contains("<color>red</color><main>", back.getXml(false).Replace("\n", "").Replace("\t", ""));

            // Bytes that are not a valid replica give null rather than an exception.
            Assert.Null(Replica.getReplicaFromBinary(new sbyte[] { 3, 1, 2 }, true));
        }

        [Fact]
        public void SchemaLocationAndCacheDecideWhichXsdIsRead()
        {
            Replica replica = BuildParts();
            string xml = replica.getXml(false);
            string other = Path.Combine(_dir, "other");
            Directory.CreateDirectory(other);
            string xsdFile = Path.Combine(other, "Parts.xsd");
            File.WriteAllText(xsdFile, replica.getXsd());

            // Parts.xsd exists only in the "other" folder, so searching _dir alone fails.
            Replica.setSchemaLocation(_dir);
            Assert.Throws<ParserException>(() => Parse(xml));
            // A list joined with the Java path separator is searched folder by folder, and "other"
            // supplies the XSD.
            Replica.setSchemaLocation(_dir + java.io.File.pathSeparator + other);
            Assert.True(replica.isEqual(Parse(xml)));

            // the cache keeps the XSD first read while its file keeps its time
            Replica.setFeature(Replica.XSDCACHE, true);
            Assert.True(replica.isEqual(Parse(xml)));
            System.DateTime time = File.GetLastWriteTimeUtc(xsdFile);
            // Count is rewritten as a string type, but the old write time is restored, so the
            // cache still serves the first XSD and count stays an integer.
            File.WriteAllText(xsdFile, replica.getXsd().Replace("name=\"count\" minOccurs=\"0\" type=\"xs:int\"",
                                                                "name=\"count\" minOccurs=\"0\" type=\"xs:string\""));
            File.SetLastWriteTimeUtc(xsdFile, time);
            Assert.True(replica.isEqual(Parse(xml)));
            // Once the time moves forward, the XSD is read again, and count now comes back as the
            // string "4".
            File.SetLastWriteTimeUtc(xsdFile, time.AddMinutes(1));
            Assert.Equal("4", Parse(xml).getModels().getItem("Part").getInstances().getItem(0).getValue("count"));
        }
    }
}
