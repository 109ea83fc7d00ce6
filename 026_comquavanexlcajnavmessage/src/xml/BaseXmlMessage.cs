namespace com.quavanex.lcajnavmessage.xml;

using System;

using System.Xml;

using java.util;

using com.ms.vjsharp.cor;

/// <summary>
///  BaseXmlMessage - builds an xml message as a tree of elements: _root/root_ open and close the
///  message, _elem/elem_ open and close a child of the open element, and _attr_, _text_ and _node_
///  fill the open element. </summary>

public class BaseXmlMessage
{
    public const string NAME_ATT = "Name";

    [JavaFlags(4)]
    public AppletXmlNode root;

    private XmlDocument document;

    private Stack open;

    public BaseXmlMessage()
    {
        root = null;
        open = new Stack();
    }

    public virtual void _root(string tag)
    {
        document = new XmlDocument();
        XmlElement element = document.CreateElement(tag);
        document.AppendChild(element);
        root = new AppletXmlNode(element);
        open = new Stack();
        open.push(element);
    }

    public virtual void root_()
    {
        open.clear();
    }

    public virtual void _elem(string name)
    {
        XmlElement element = document.CreateElement(name);
        ((XmlElement)open.peek()).AppendChild(element);
        open.push(element);
    }

    public virtual void elem_()
    {
        open.pop();
    }

    /// <summary>
    /// Sets an attribute of the open element; a null value sets none.
    /// </summary>

    public virtual void _attr_(string name, string value)
    {
        if (value != null)
            ((XmlElement)open.peek()).SetAttribute(name, value);
    }

    public virtual void _attr_(string name, bool value)
    {
        _attr_(name, value ? "true" : "false");
    }

    /// <summary>
    /// Sets an attribute holding all the values, separated by commas.
    /// </summary>

    public virtual void _attr_(string name, string[] values)
    {
        if (values != null)
            _attr_(name, String.Join(",", values));
    }

    public virtual void _text_(string text)
    {
        if (text != null)
            ((XmlElement)open.peek()).AppendChild(document.CreateTextNode(text));
    }

    /// <summary>
    /// Adds a copy of a parsed node as a child of the open element.
    /// </summary>

    public virtual void _node_(AppletXmlNode node)
    {
        if (node != null)
            ((XmlElement)open.peek()).AppendChild(document.ImportNode(node.element, true));
    }

    /// <summary>
    /// Parses the xml text and adds it as a child of the open element.
    /// </summary>

    public virtual void _node_(string xml)
    {
        if (xml != null)
            _node_(AppletXmlNode.createNode(new java.io.StringReader(xml)));
    }

    /// <summary>
    /// The number of child elements of the open element.
    /// </summary>

    public virtual int elem_count()
    {
        int count = 0;
        foreach (XmlNode child in ((XmlElement)open.peek()).ChildNodes)
            if (child is XmlElement)
                count++;
        return count;
    }

    [JavaFlags(0)]
    public virtual void _body_()
    {
    }

    public override string ToString()
    {
        return (root == null) ? "" : root.ToString();
    }
}
