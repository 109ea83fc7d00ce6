namespace com.quavanex.lcajnavmessage.xml;


using java.util;

using com.ms.vjsharp.cor;

/// <summary>
///  BaseXmlRequest - extension of BaseXmlMessage to implement the request message.</summary>
/// <returns> new Document containing a Request element
/// 
/// @version $Id$ 
/// </returns>

public class BaseXmlRequest:BaseXmlMessage
{
    //////////////////////////
    // xml tags
    public const string REQUEST_TAG = "Request";

    public const string PORTALUID_TAG = "PortalUID";

    public const string PARAMETER_TAG = "Parameter";



    //////////////////////////
    // constructor support

    public BaseXmlRequest():base()
    {
        // Every request starts with a Request root element; the other constructors chain here
        // first so their elements nest inside it.
        _root(REQUEST_TAG);
    }


    /// <summary>
    /// Constructs a request base on the name and with no parameters
    /// </summary>
    /// <param name="name"> the name of the request object </param>

    public BaseXmlRequest(string name):this()
    {
        // The element opened here is closed by elem_ and the root by root_, so the open and close
        // calls must stay paired and in this order.
        _elem(name);
        _body_();
        elem_();
        root_();
    }


    /// <summary>
    /// Constructs a request with a puid
    /// </summary>
    /// <param name="name">the name of the request object</param>
    /// <param name="puid">the puid of the viewable graph</param>

    public BaseXmlRequest(string name,string puid):this()
    {
        _elem(name);
        // The puid goes on as a PortalUID attribute of the named element, and is added before the
        // body content.
        _attr_(PORTALUID_TAG,puid);
        _body_();
        elem_();
        root_();
    }


    /// <summary>
    /// Constructs a request with parameters
    /// </summary>
    /// <param name="name">the name of the request object</param>
    /// <param name="hash">the hashable of name/value pairs</param>

    public BaseXmlRequest(string name,Hashtable hash):this()
    {
        // Parameters become child Parameter elements in place of the _body_ content, so subclass
        // body output is never written by this constructor.
        _elem(name);
        _params_(hash);
        elem_();
        root_();
    }


    /// <summary>
    /// Constructs a request from a parsed node 
    /// </summary>
    /// <param name="node">the syntax node to base this request on</param>

    public BaseXmlRequest(AppletXmlNode node):this()
    {
        // The parsed node is copied under the Request root, not used as the root itself.
        _node_(node);
        root_();
    }

    ///////////////////////////////
    // override the generation of body content
    //
    [JavaFlags(0)]
    override public void _body_()
    {

    }

    [JavaFlags(0)]
    public virtual void _test_()
    {
        // Builds a sample LogMessage element with one Parameter and a Description; each _elem is
        // matched by an elem_ so the tree is left balanced.
        _elem("LogMessage");
        _attr_("mode","async");
        _attr_("type","error");
        _elem(PARAMETER_TAG);
        _attr_(BaseXmlMessage.NAME_ATT,"Client");
        _attr_("required",false);
        _text_("CommonApplet-0.1");
        elem_();
        _elem("Description");
        _text_("... event information goes here ...");
        elem_();
        elem_();
    }


    /// <summary>
    /// Adds the parameters to the node tree
    /// </summary>
    /// <param name="hash">the name/value pairs</param>

    public virtual void _params_(Hashtable hash)
    {
        // A null table adds nothing, so callers may pass null for "no parameters".
        if (hash == null)
        {
            return;
        }


        // Hashtable key order is not insertion order, so the Parameter elements may come out in
        // any order, e.g. arg3 before arg1.
        Enumeration enum_ = hash.keys();
        string name, value;
        while (enum_.hasMoreElements())
        {
            name = (string)enum_.nextElement();
            // Keys and values must both be strings, or the cast throws.
            value = (string)hash.get(name);
            _elem(PARAMETER_TAG);
            _attr_(NAME_ATT,name);
            _text_(value);
            elem_();
        }


    }


    //////////////////////
    // test mock
    //
    public static void main(string[] args)
    {
        // Prints three sample requests: one named, one with only the root, and one with three
        // parameters.
        java.lang.System.@out.println(new BaseXmlRequest("Initialize"));
        java.lang.System.@out.println();
        java.lang.System.@out.println(new BaseXmlRequest());
        java.lang.System.@out.println();
        Hashtable hash = new Hashtable();
        hash.put("arg1","some data");
        hash.put("arg2","more information");
        hash.put("arg3","a flag");
        java.lang.System.@out.println(new BaseXmlRequest("Testing",hash));
        com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
    }
}
