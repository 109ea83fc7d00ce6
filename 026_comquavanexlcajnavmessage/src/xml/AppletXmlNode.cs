namespace com.quavanex.lcajnavmessage.xml;

using System;

using System.Xml;

using java.io;

/// <summary>
///  AppletXmlNode - an element of an xml message, with its attributes, text and child elements </summary>

public class AppletXmlNode
{
    internal XmlElement element;

    public AppletXmlNode(XmlElement element)
    {
        this.element = element;
    }

    /// <summary>
    /// Parses a whole document from the reader
    /// </summary>
    /// <param name="reader"> the xml text </param>
    /// <returns> the node of the document element, or null if the text is not well-formed xml </returns>

    public static AppletXmlNode createNode(Reader reader)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.Load(reader.ToTextReader());
        }
        catch (XmlException e)
        {
            java.lang.System.err.println("AppletXmlNode: " + e.Message);
            return null;
        }
        return new AppletXmlNode(doc.DocumentElement);
    }

    public virtual string getTag()
    {
        return element.Name;
    }

    public override string ToString()
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.OmitXmlDeclaration = true;
        System.IO.StringWriter text = new System.IO.StringWriter();
        using (XmlWriter writer = XmlWriter.Create(text, settings))
            element.WriteTo(writer);
        return text.ToString();
    }
}
