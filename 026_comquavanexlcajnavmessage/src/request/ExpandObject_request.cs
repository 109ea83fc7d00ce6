namespace com.quavanex.lcajnavmessage.request;

using System;

using java.util;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  Expand an Object, request object expansion in viewable graph. </summary>
/// <returns> xml document using the XObjectTree syntax;
/// </returns>

public class ExpandObject_request:BaseXmlRequest
{
    /// <summary>
    /// Constructs a request
    /// </summary>
    /// <param name="puid"> the puid of the object to expand </param>
    /// <param name="linktype"> the name of the link type used in the expansion </param>
    /// <param name="params_">  the hashable of parameters to this request </param>


    public ExpandObject_request(string puid,string linktype,Hashtable params_):base()
    {
        // Both LinkType and the parameters go on ExpandObject before the single Object child.
        _elem("ExpandObject");
        _attr_("LinkType",linktype);
        _params_(params_);
        _elem("Object");
        _attr_(PORTALUID_TAG,puid);
        elem_();
        elem_();
        root_();
    }


    /// <summary>
    /// Constructs a request
    /// </summary>
    /// <param name="puid"> the puid of the object to expand </param>
    /// <param name="linktypes"> the names of the link types used in the expansion </param>
    /// <param name="params_">  the hashable of parameters to this request </param>


    public ExpandObject_request(string puid,string[] linktypes,Hashtable params_):base()
    {
        _elem("ExpandObject");
        // This overload passes the whole array of link types to one LinkType attribute.
        _attr_("LinkType",linktypes);
        _params_(params_);
        _elem("Object");
        _attr_(PORTALUID_TAG,puid);
        elem_();
        elem_();
        root_();
    }
}
