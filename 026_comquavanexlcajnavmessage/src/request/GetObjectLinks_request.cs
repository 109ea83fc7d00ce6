namespace com.quavanex.lcajnavmessage.request;

using System;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  Get Links related to an Object. </summary>
/// <param name="puid"> the puid of the object to get links </param>
/// <returns> xml document of the request </returns>

public class GetObjectLinks_request:BaseXmlRequest
{
    /// <summary>
    /// Constructs a request based on a single puid
    /// </summary>
    /// <param name="puid"> a puid </param>

    public GetObjectLinks_request(string puid):base()
    {
        // Wraps the single puid in an Object child of GetObjectLinks.
        _elem("GetObjectLinks");
        _elem("Object");
        _attr_(PORTALUID_TAG,puid);
        elem_();
        elem_();
        root_();
    }
}
