namespace com.quavanex.lcajnavmessage.utils;

using System;

using System.Xml;

using System.Xml.Xsl;

using java.io;

public partial class XSLTransformUtils {
    /// <summary>
    /// reads xml data and a xsl transform, and returns the new style of xml
    /// </summary>
    /// <param name="xslReader"> the xsl transform data </param>
    /// <param name="xmlReader"> the xml data to be transformed </param>
    /// <returns> a Reader object containing the new xml data, or null if the transform fails </returns>
    public static Reader readXSLTransform(Reader xslReader, Reader xmlReader) {
        try {
            XslCompiledTransform transform = new XslCompiledTransform();
            using (XmlReader xsl = XmlReader.Create(xslReader.ToTextReader()))
                transform.Load(xsl);
            System.IO.MemoryStream result = new System.IO.MemoryStream();
            using (XmlReader xml = XmlReader.Create(xmlReader.ToTextReader()))
            using (XmlWriter writer = XmlWriter.Create(result, transform.OutputSettings))
                transform.Transform(xml, writer);
            result.Position = 0;
            return new StringReader(new System.IO.StreamReader(result, transform.OutputSettings.Encoding).ReadToEnd());
        }
        catch ( XmlException e) {
            java.lang.System.err.println("XSLTransformUtils: " + e.Message);
        }
        catch ( XsltException e) {
            java.lang.System.err.println("XSLTransformUtils: " + e.Message);
        }
        return null;
    }
} // end of class
