namespace com.quavanex.lcajnavmessage.xml;

using System;

using java.util;

using com.ms.vjsharp.cor;

/// <summary>
///  BaseXmlResponse - extension of BaseXmlMessage to implement the response message </summary>
/// <returns> new Document containing a Response element
/// 
/// @version $Id$
/// </returns>

public class BaseXmlResponse:BaseXmlMessage
{
    //////////////////////////
    // xml tags
    public const string RESPONSE_TAG = "Response";

    public const string PROPERTY_TAG = "Property";



    /////////////////////////////
    // constructor support

    public BaseXmlResponse():base()
    {
        // Every response starts with a Response root element; the other constructors chain here
        // first.
        _root(RESPONSE_TAG);
    }


    /// <summary>
    /// Constructs a response with no parameters
    /// </summary>
    /// <param name="name">the name of the response object</param>

    public BaseXmlResponse(string name):this()
    {
        // _body_ runs between opening and closing the named element, so a subclass override writes
        // its content inside it.
        _elem(name);
        _body_();
        elem_();
        root_();
    }


    /// <summary>
    /// Constructs a response from a parsed node
    /// </summary>
    /// <param name="node">the syntax node of the response object</param>

    public BaseXmlResponse(AppletXmlNode node)
    {
        // A null node, or one with no tag, leaves the response with no root at all.
        if (node != null && node.getTag() != null)
            if (com.ms.vjsharp.lang.StringImpl.equals(node.getTag(), RESPONSE_TAG))
                root = node;
            else
            {
                // Any other node is wrapped in a fresh Response root.
                _root(RESPONSE_TAG);
                _node_(node);
                root_();
            }

    }

    //////////////////////////////////
    // override the generation of body content
    //
    [JavaFlags(0)]
    override public void _body_()
    {

    }

    [JavaFlags(0)]
    public virtual void _test_()
    {
        // Builds a sample tree with a different root name, with attributes and one child element.
        _root("RootElement");
        _attr_("attribute1","one");
        _attr_("attribute2","two");
        _elem("ChildElement1");
        _attr_("onlychild","true");
        _text_("supercalifragilisticexpialidocious");
        elem_();
        root_();
    }

    /// <summary>
    /// Adds the properties to the node tree
    /// </summary>
    /// <param name="hash">the name/value pairs</param>

    public virtual void _props_(Hashtable hash)
    {
        // A null table adds nothing.
        if (hash == null)
        {
            return;
        }


        // Property elements come out in Hashtable key order, which is not insertion order.
        Enumeration enum_ = hash.keys();
        string name, value;
        while (enum_.hasMoreElements())
        {
            name = (string)enum_.nextElement();
            // Keys and values must both be strings, or the cast throws.
            value = (string)hash.get(name);
            _elem(PROPERTY_TAG);
            _attr_(NAME_ATT,name);
            _text_(value);
            elem_();
        }


    }


    /// <summary>
    /// Sample response whose body adds an SDM element holding one ECO element with four property
    /// children.
    /// </summary>
    [JavaFlags(32)]
    [InnerAttribute()]
    public class LoadXmlDataResponse:BaseXmlResponse
    {
        [JavaFlags(0)]
        override public void _body_()
        {
            // This attribute goes on the named element opened by the base constructor, because
            // _body_ runs before that element is closed.
            _attr_("addDataToModel","true");
            _elem("SDM");
            _elem("ECO");
            _attr_("alias","CO40 | 1");
            _attr_("id","UID/ENOVIA/default/10554F06...ECO?Nickname=CO40+%7C+1");
            _elem("property");
            _attr_("name","CO ID");
            _text_("CO40");
            elem_();
            _elem("property");
            _attr_("name","CO Version");
            _text_("1");
            elem_();
            _elem("property");
            _attr_("name","Creator");
            _text_("USER01");
            elem_();
            _elem("property");
            _attr_("name","Owner");
            _text_("USER01");
            elem_();
            elem_();
            elem_();
        }


        public LoadXmlDataResponse(string name) : base(name)
        {
        }
    }




    //////////////////////
    // test mock
    //
    public static void main(string[] args)
    {
        // Prints the sample response built by LoadXmlDataResponse.
        BaseXmlResponse response = new LoadXmlDataResponse("LoadXmlData");
        java.lang.System.@out.println(response.ToString());
        com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
    }
}
