namespace com.quavanex.lcajnavmessage.response;


using java.util;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  ObjectCommands_response - response to get object commands </summary>
/// <returns> document of ObjectCommands</returns>
/// <seealso cref= GetObjectCommands_request
/// 
/// @version $Id$ </seealso>

public class ObjectCommands_response:BaseXmlResponse
{
    /// <summary>
    /// constructs a response from name/value pairs of command name/label
    /// </summary>
    /// <param name="atts"> the names/labels of the commands </param>

    public ObjectCommands_response(Hashtable atts):base()
    {
        // Each command pair goes on a Command element of its own, as ID and Label attributes.
        _elem("ObjectCommands");
        Enumeration enum_ = atts.keys();
        string id,label;
        while (enum_.hasMoreElements())
        {
            id = (string)enum_.nextElement();
            label = (string)atts.get(id);
            _elem("Command");
            _attr_("ID",id);
            _attr_("Label",label);
            elem_();
        }
        elem_();
        root_();
    }
}
