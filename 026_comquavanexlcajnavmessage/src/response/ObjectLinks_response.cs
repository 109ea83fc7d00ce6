namespace com.quavanex.lcajnavmessage.response;


using java.util;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  ObjectLinks_response response to get object links. </summary>
/// <returns> document of ObjectLinks
/// </returns>
/// <seealso cref= GetObjectLinks_request
/// 
/// @version $Id$ </seealso>

public class ObjectLinks_response:BaseXmlResponse
{
    /// <summary>
    /// constructs a response based on name/value pairs of link names/labels
    /// </summary>
    /// <param name="links"> the name/label pairs </param>

    public ObjectLinks_response(Hashtable links):base()
    {
        // Each link pair goes on a LinkType element of its own, as ID and Label attributes.
        _elem("ObjectLinks");
        Enumeration enum_ = links.keys();
        string id,label;
        while (enum_.hasMoreElements())
        {
            id = (string)enum_.nextElement();
            label = (string)links.get(id);
            _elem("LinkType");
            _attr_("ID",id);
            _attr_("Label",label);
            elem_();
        }
        elem_();
        root_();
    }
}
