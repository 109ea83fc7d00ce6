/*
 * Tests the WSDL tool, a named-service registry and a replica object model. WriteWsdl puts a WSDL
 * and two schemas into a fresh temp directory. In that layout the WSDL imports types.xsd, which in
 * turn imports common.xsd. Run calls the launcher while capturing Java standard output and muting
 * the CLR error stream, then checks the exit code. The WSDL tests match the printed model line by
 * line, or call the front end directly to read its maps. The registry and replica tests use the
 * library objects in-process and write no files.
 */
using System.IO;
using Xunit;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;
using com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl;
using com.quavanex.catjwsinfra.catjwsitools.model;

namespace Enterprise.Tests
{
    /// <summary>A service class that CATServiceManager finds by its colon-separated name.</summary>
    public class WebServicesTestService
    {
    }

    /// <summary>
    /// These tests swap java.lang.System.out, which is process-wide, so they share this collection
    /// to keep xUnit from running them in parallel with other tests that swap it.
    /// </summary>
    [Collection("java.lang.System")]
    public class WebServicesTests
    {
        /// <summary>
        /// Passed to Launcher.Main as the first argument, ahead of the tool's own arguments.
        /// </summary>
        private const string Tool = "com.quavanex.catjwsinfra.catjwsitools.Main";

        /// <summary>
        /// Imports Common through a relative schemaLocation, so common.xsd must sit beside
        /// types.xsd. PartArray and StringList each wrap one element with unbounded maxOccurs, and
        /// the tool reports those as arrays.
        /// </summary>
        private const string Types = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:t='urn:example:catalog:types'
    xmlns:c='urn:example:common' targetNamespace='urn:example:catalog:types'>
  <xs:import namespace='urn:example:common' schemaLocation='common.xsd'/>
  <xs:complexType name='Part'><xs:sequence>
    <xs:element name='id' type='xs:string'/><xs:element name='weight' type='xs:double'/>
    <xs:element name='created' type='xs:dateTime'/><xs:element name='tags' type='t:StringList'/>
  </xs:sequence></xs:complexType>
  <xs:complexType name='Coded'><xs:sequence><xs:element name='code' type='c:Code'/></xs:sequence></xs:complexType>
  <xs:complexType name='PartArray'><xs:sequence>
    <xs:element name='part' type='t:Part' maxOccurs='unbounded'/></xs:sequence></xs:complexType>
  <xs:complexType name='StringList'><xs:sequence>
    <xs:element name='item' type='xs:string' maxOccurs='unbounded'/></xs:sequence></xs:complexType>
</xs:schema>";

        /// <summary>
        /// Reached only through the import in Types, where Coded uses Code.
        /// </summary>
        private const string Common = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:example:common'>
  <xs:simpleType name='Code'><xs:restriction base='xs:string'><xs:maxLength value='8'/></xs:restriction></xs:simpleType>
</xs:schema>";

        /// <summary>
        /// The binding gives document style by default, and savePart's soap:operation overrides it
        /// with rpc. The element extra under savePart has no type attribute.
        /// </summary>
        private const string Wsdl = @"<wsdl:definitions xmlns:wsdl='http://schemas.xmlsoap.org/wsdl/' xmlns:soap='http://schemas.xmlsoap.org/wsdl/soap/'
    xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:tns='urn:example:catalog' xmlns:t='urn:example:catalog:types'
    targetNamespace='urn:example:catalog'>
  <wsdl:types><xs:schema targetNamespace='urn:example:catalog'>
    <xs:import namespace='urn:example:catalog:types' schemaLocation='types.xsd'/>
    <xs:complexType name='Query'><xs:sequence>
      <xs:element name='pattern' type='xs:string'/><xs:element name='max' type='xs:int'/></xs:sequence></xs:complexType>
    <xs:element name='findParts'><xs:complexType><xs:sequence>
      <xs:element name='query' type='tns:Query'/></xs:sequence></xs:complexType></xs:element>
    <xs:element name='findPartsResponse'><xs:complexType><xs:sequence>
      <xs:element name='parts' type='t:PartArray'/><xs:element name='count' type='xs:int'/></xs:sequence></xs:complexType></xs:element>
    <xs:element name='savePart'><xs:complexType><xs:sequence>
      <xs:element name='part' type='t:Part'/><xs:element name='extra'/></xs:sequence></xs:complexType></xs:element>
    <xs:element name='savePartResponse'><xs:complexType><xs:sequence>
      <xs:element name='drawing' type='xs:base64Binary'/><xs:element name='names' type='t:StringList'/></xs:sequence></xs:complexType></xs:element>
  </xs:schema></wsdl:types>
  <wsdl:message name='findIn'><wsdl:part name='parameters' element='tns:findParts'/></wsdl:message>
  <wsdl:message name='findOut'><wsdl:part name='parameters' element='tns:findPartsResponse'/></wsdl:message>
  <wsdl:message name='saveIn'><wsdl:part name='parameters' element='tns:savePart'/></wsdl:message>
  <wsdl:message name='saveOut'><wsdl:part name='parameters' element='tns:savePartResponse'/></wsdl:message>
  <wsdl:portType name='Catalog'>
    <wsdl:operation name='findParts'><wsdl:input message='tns:findIn'/><wsdl:output message='tns:findOut'/></wsdl:operation>
    <wsdl:operation name='savePart'><wsdl:input message='tns:saveIn'/><wsdl:output message='tns:saveOut'/></wsdl:operation>
  </wsdl:portType>
  <wsdl:binding name='CatalogSoap' type='tns:Catalog'>
    <soap:binding style='document' transport='http://schemas.xmlsoap.org/soap/http'/>
    <wsdl:operation name='findParts'><soap:operation soapAction='findParts'/></wsdl:operation>
    <wsdl:operation name='savePart'><soap:operation soapAction='savePart' style='rpc'/></wsdl:operation>
  </wsdl:binding>
</wsdl:definitions>";

        private static string WriteWsdl()
        {
            // A new Guid per call gives every test its own directory, so a test can overwrite
            // types.xsd or catalog.wsdl without touching other tests; nothing is deleted
            // afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "ws-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "types.xsd"), Types);
            File.WriteAllText(Path.Combine(dir, "common.xsd"), Common);
            File.WriteAllText(Path.Combine(dir, "catalog.wsdl"), Wsdl);
            // Only the WSDL path is returned, and the schemas are found relative to it.
            return Path.Combine(dir, "catalog.wsdl");
        }

        private static string Run(int expected, params string[] args)
        {
            var buf = new java.io.ByteArrayOutputStream();
            var old = java.lang.System.@out;
            var oldErr = System.Console.Error;
            // Autoflush is on, so everything printed is already in buf when toString reads it.
            java.lang.System.setOut(new java.io.PrintStream(buf, true));
            System.Console.SetError(new StringWriter());
            // The finally block puts both streams back even when Main throws or the exit-code
            // assert fails; otherwise later tests in the collection would print into this buffer.
            try { Assert.Equal(expected, Launcher.Main(args)); }
            finally { java.lang.System.setOut(old); System.Console.SetError(oldErr); }
            return buf.toString("UTF-8");
        }

        [Fact]
        public void WsdlToolPrintsTheModelOfAWsdlWithImportedSchemas()
        {
            // The mapping moves the types namespace into com.acme.parts. The catalog namespace has
            // no mapping, and its Query is expected as example.catalog.Query.
            string text = Run(0, Tool, "wsdl", "-mapping", "{urn:example:catalog:types}com.acme.parts", WriteWsdl());

            // processTypes prints whether the embedded schema compiled: its import of types.xsd,
            // which imports common.xsd beside it, resolved
            Assert.StartsWith("true", text);
            Assert.Contains("interface {urn:example:catalog}Catalog", text);
            // findParts takes document style from soap:binding, while savePart takes rpc from its
            // own soap:operation.
            Assert.Contains("operation findParts (document)", text);
            Assert.Contains("operation savePart (rpc)", text);
            Assert.Contains("in  query : example.catalog.Query", text);
            // The named array type unwraps to Part[], and its holder is named after PartArray. The
            // int, binary and string-list outputs instead use the fixed holders asserted below.
            Assert.Contains("out parts : com.acme.parts.Part[] holder com.acme.parts.PartArrayHolder", text);
            Assert.Contains("out count : int holder com.quavanex.catjwsinfra.catjwsitype.IntHolder", text);
            // The untyped element extra maps to Replica.
            Assert.Contains("in  extra : com.quavanex.catjsystem.catjsyreplica.Replica", text);
            Assert.Contains("out drawing : byte[] holder com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder", text);
            Assert.Contains("out names : java.lang.String[] holder com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder", text);
            Assert.Contains("{urn:example:catalog:types}Part structure -> com.acme.parts.Part", text);
            Assert.Contains("field id : java.lang.String", text);
            Assert.Contains("field created : java.util.GregorianCalendar", text);
            Assert.Contains("{urn:example:catalog:types}PartArray array of {urn:example:catalog:types}Part", text);

            // an array of itself has no Java type: it is named, not a null reference
            string wsdl = WriteWsdl();
            // Pointing PartArray's element at PartArray makes the array contain itself.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(wsdl), "types.xsd"), Types.Replace("type='t:Part' maxOccurs", "type='t:PartArray' maxOccurs"));
            // The front end is called directly here, so the failure surfaces as an exception
            // instead of an exit code.
            var e = Assert.Throws<MsFrontendException>(() => new WSDLFrontendSpec().createFrontend().parse(new[] { wsdl }));
            Assert.Contains("PartArray holds itself", e.getMessage());
        }

        [Fact]
        public void WsdlToolTakesElementsDeclaredByRef()
        {
            string wsdl = WriteWsdl();
            // The first two Replace calls turn the local pattern and count into refs, and the
            // third adds global declarations for them before Query. The order matters: run first,
            // the third call's pattern declaration would itself be rewritten into a ref.
            File.WriteAllText(wsdl, Wsdl.Replace("<xs:element name='pattern' type='xs:string'/>", "<xs:element ref='tns:pattern'/>")
                .Replace("<xs:element name='count' type='xs:int'/>", "<xs:element ref='tns:count'/>")
                .Replace("<xs:complexType name='Query'>", "<xs:element name='pattern' type='xs:string'/><xs:element name='count' type='xs:int'/><xs:complexType name='Query'>"));
            string text = Run(0, Tool, "wsdl", wsdl);
            Assert.Contains("field pattern : java.lang.String", text);
            Assert.Contains("out count : int holder com.quavanex.catjwsinfra.catjwsitype.IntHolder", text);
        }

        [Fact]
        public void WsdlToolRefusesAnUnknownOptionWithTheSpecsHelp()
        {
            // -verbose is not an accepted option, so the tool exits with 1 and prints the spec's
            // help.
            string text = Run(1, Tool, "wsdl", "-verbose", WriteWsdl());

            Assert.Contains("wsdl: Creates a web service model from WSDL and XSD files", text);
            Assert.Contains("-mapping {namespace URI}java.package.name", text);
            // No model is printed after the help.
            Assert.DoesNotContain("interface", text);
        }

        [Fact]
        public void HoldersCarryOutValuesOfTheTypesTheFactoryNames()
        {
            // The cast exposes _qnameToHolderMap and _factory._types, which this test reads
            // directly.
            var frontend = (WSDLFrontend)new WSDLFrontendSpec().createFrontend();
            var buf = new java.io.ByteArrayOutputStream();
            var old = java.lang.System.@out;
            java.lang.System.setOut(new java.io.PrintStream(buf, true));
            // parse prints the schema result to Java standard output, so that output is captured
            // here and discarded.
            try { frontend.parse(new[] { WriteWsdl() }); }
            finally { java.lang.System.setOut(old); }

            // Maps the Java type name the factory records to the CLR type of a holder's value
            // field; Java byte becomes sbyte because Java bytes are signed.
            var javaToClr = new System.Collections.Generic.Dictionary<string, System.Type>
            {
                ["boolean"] = typeof(bool), ["byte"] = typeof(sbyte), ["short"] = typeof(short), ["int"] = typeof(int),
                ["long"] = typeof(long), ["float"] = typeof(float), ["double"] = typeof(double),
                ["java.lang.String"] = typeof(string), ["java.util.GregorianCalendar"] = typeof(java.util.GregorianCalendar),
                ["com.quavanex.catjsystem.catjsyreplica.Replica"] = typeof(Replica), ["byte[]"] = typeof(sbyte[]),
            };
            int typed = 0;
            for (var it = frontend._qnameToHolderMap.entrySet().iterator(); it.hasNext();)
            {
                var entry = (java.util.Map.Entry)it.next();
                // The map value is a holder class name, instantiated by reflection.
                object holder = java.lang.Class.forName((string)entry.getValue()).newInstance();
                Assert.IsAssignableFrom<com.quavanex.catjwsinfra.catjwsitype.Holder>(holder);
                System.Type valueType = holder.GetType().GetField("value").FieldType;
                // Only holders whose qualified name also has a type in the factory are compared
                // with that type and counted.
                if (frontend._factory._types.get(entry.getKey()) is IType type)
                {
                    Assert.Equal(javaToClr[((JavaType)type.getExtension("java.type")).getName()], valueType);
                    typed++;
                }
                // Picks a sample the value type can hold: a string, a Replica, a two-element
                // array, or the default of a value type such as 0 or false.
                object sample = valueType == typeof(string) ? "v" : valueType == typeof(Replica) ? new Replica("r")
                    : valueType.IsArray ? System.Array.CreateInstance(valueType.GetElementType(), 2)
                    : System.Activator.CreateInstance(valueType);
                holder.GetType().GetMethod("setValue", new[] { valueType }).Invoke(holder, new[] { sample });
                object back = holder.GetType().GetMethod("getValue").Invoke(holder, null);
                // For arrays, a length of 2 shows the sample array came back.
                if (valueType.IsArray) Assert.Equal(2, ((System.Array)back).Length);
                else Assert.Equal(sample, back);
            }
            // Eleven holder entries must match a factory type for this WSDL.
            Assert.Equal(11, typed);
        }

        [Fact]
        public void ServiceManagerFindsAServiceByItsNameOnce()
        {
            // The colon-separated name resolves to WebServicesTestService in namespace
            // Enterprise.Tests.
            object service = CATServiceManager.getInstance().findService("Enterprise:Tests:WebServicesTestService");
            Assert.IsType<WebServicesTestService>(service);
            // A second lookup returns the same object rather than a new one.
            Assert.Same(service, CATServiceManager.getInstance().findService("Enterprise:Tests:WebServicesTestService"));

            // An unknown name throws, and the message carries the name.
            var e = Assert.Throws<CATServiceException>(() => CATServiceManager.getInstance().findService("com:quavanex:no:SuchService"));
            Assert.Contains("com:quavanex:no:SuchService", e.getMessage());
        }

        [Fact]
        public void ReplicaHoldsClassesAttributesAndInstances()
        {
            var replica = new Replica("Bookmark");
            // createClassDef also registers the class in replica.getClasses(), as the count of 2
            // below shows.
            ClassDef bookmark = replica.createClassDef("Bookmark");
            var name = new AttributeDef("DNAME", AttributeType.String);
            bookmark.getAttributes().add(name);
            bookmark.getAttributes().add(new AttributeDef("DSIZE", AttributeType.Integer));
            replica.createClassDef("Folder");

            Instance first = bookmark.createInstance();
            first.setValue(name, "home");
            // Index 1 is DSIZE, since attributes are indexed in the order they were added.
            first.setValue(1, new java.lang.Integer(3));
            Instance second = replica.getClasses().getItem("Bookmark").createInstance();
            second.setValue(name, "work");
            // an attribute added after the instances were made reads null until set
            bookmark.getAttributes().add(new AttributeDef("DOWNER", AttributeType.String));
            Assert.Null(second.getValue(2));
            second.setValue(2, "me");

            Assert.Equal(2, replica.getClasses().getCount());
            // Classes are indexed in creation order, so Bookmark comes before Folder.
            Assert.Same(bookmark, replica.getClasses().getItem(0));
            // An unknown class name yields null rather than an exception.
            Assert.Null(replica.getClasses().getItem("Document"));
            InstanceSet instances = bookmark.getInstances();
            Assert.Equal(2, instances.getCount());
            Assert.Equal("home", instances.getItem(0).getValue(0));
            Assert.Equal(3, ((java.lang.Integer)instances.getItem(0).getValue(1)).intValue());
            Assert.Equal("me", instances.getItem(1).getValue(2));
            Assert.Same(bookmark, instances.getItem(1).getClassDef());
            // A new AttributeDef with the same name is refused, so setValue goes by the definition
            // object and not by its name.
            Assert.Throws<java.lang.IllegalArgumentException>(() => first.setValue(new AttributeDef("DNAME", AttributeType.String), "x"));
            // Removing index 0 shifts the second instance down to index 0.
            instances.remove(0);
            Assert.Equal("work", instances.getItem(0).getValue(0));
        }
    }
}
