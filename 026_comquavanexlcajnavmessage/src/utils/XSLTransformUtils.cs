namespace com.quavanex.lcajnavmessage.utils;

using System;

using java.io;

using com.ms.vjsharp.cor;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
/// Utilities for applying xslt transforms to xml documents
/// </summary>

public partial class XSLTransformUtils {
    /// <summary>
    /// receives xml data and a xsl transform, and returns the new style of xml
    /// </summary>
    /// <param name="xslData"> the xsl transform data </param>
    /// <param name="xmlData"> the xml data to be transformed </param>
    /// <returns> the XmlNode structure of the new xml data, or null if unsuccessful </returns>
    public static AppletXmlNode runXSLTransform(string xslData, string xmlData) {
        // Returns null when the transform gives no Reader.
        AppletXmlNode appletNode = null;
        Reader reader = readXSLTransform(xslData, xmlData);
        if ( reader != null)
            appletNode = AppletXmlNode.createNode(reader);
        return appletNode;
    }

    /// <summary>
    /// receives xml data and a xsl transform, and returns the new style of xml
    /// </summary>
    /// <param name="xslData"> the xsl transform data </param>
    /// <param name="xmlData"> the xml data to be transformed </param>
    /// <returns> a Reader object containing the new xml data from the xslt transform </returns>
    public static Reader readXSLTransform(string xslData, string xmlData) {
        // Wraps both strings in readers and hands them to the Reader overload.
        return readXSLTransform(new StringReader(xslData), new StringReader(xmlData));
    }
    
    public static void main(string[] args) {

        int i;
        string t;

        // Read Parms.
        string xmlFilename = null;
        string xslFilename = null;
        // "-xml f" and "-xsl f" set a file by name; the i++ moves onto the value. A bare argument
        // is taken as the XML file first and as the XSL file after that.
        for(i=0; i<args.Length; i++) {
            if ( com.ms.vjsharp.lang.StringImpl.startsWith(args[i], "-") ) {
                t = args[i++].Substring(1);
            }
            else
                t = (xmlFilename != null) ? "XSL" : "XML";

            if ( com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(t, "XML") )
                xmlFilename = args[i];
            if ( com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(t, "XSL") )
                xslFilename = args[i];
        }
        // Both files are required; if either is missing, the usage line is printed and the method
        // returns.
        if ( xmlFilename == null ||
            xslFilename == null ) {
            java.lang.System.err.println("usage:  XSLTransformUtils -xml <xml_file_name> -xsl <xsl_file_name>");
            com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
            return;
        }
        File inFile = new File(xmlFilename);
        File cssFile = new File(xslFilename);
        try {
            Reader fr = new FileReader(inFile);
            Reader csr = new FileReader(cssFile);

            Reader hr = readXSLTransform(csr, fr);

            if ( hr != null ) {
                int cnt;
                // The result is copied out in chunks of up to 1024 characters until read returns
                // no more.
                char[] ca = new char[1024];
                while ((cnt = hr.read(ca)) > 0)
                    java.lang.System.@out.print(com.ms.vjsharp.lang.StringImpl.createString(ca, 0, cnt));
                java.lang.System.@out.println();
                hr.close();
            }
        }
        catch ( FileNotFoundException) {
            // If the XML file exists, the missing file must be the XSL file, so that is the one
            // reported.
            java.lang.System.err.println("File not found: " + ((inFile != null && inFile.exists()) ? cssFile : inFile));
        }
        catch ( IOException e) {
            e.printStackTrace();
        }
        com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
    }
    
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227076)]
    public virtual Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    [JavaFlags(4227073)]
    public override string ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // end of class
