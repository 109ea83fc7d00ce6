namespace com.quavanex.lcajnavmessage.response;

using System;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  ReloadNodes_response - response to the ReloadNodes_request </summary>
/// <returns> document of ReloadNodes
/// 
/// @version $Id$ </returns>

public class ReloadNodes_response:BaseXmlResponse
{
    public ReloadNodes_response(string[] puids):base()
    {
        // Adds one Object element per puid; an empty array gives an empty ReloadNodes element, and
        // a null array throws.
        _elem("ReloadNodes");
        for (int i = 0; i < puids.Length; i++)
        {
            _elem("Object");
            _attr_(BaseXmlRequest.PORTALUID_TAG,puids[i]);
            elem_();
        }
        elem_();
        root_();
    }
}
