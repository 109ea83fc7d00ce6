namespace com.quavanex.lcajnavmessage.request;

using System;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
/// Get Commands related to an Object. </summary>
/// <param name="puid"> the puid of the object to get commands for </param>
/// <returns> xml document of the request </returns>

public class GetObjectCommands_request:BaseXmlRequest
{
    /// <summary>
    /// Constructs a request based on a single puid
    /// </summary>
    /// <param name="puid"> a puid </param>

    public GetObjectCommands_request(string puid):base()
    {
        // Builds the request for a single object, with one Object child.
        _elem("GetObjectCommands");
        _elem("Object");
        _attr_(PORTALUID_TAG,puid);
        elem_();
        elem_();
        root_();
    }

    /// <summary>
    /// Constructs a request based on an array of puids
    /// </summary>
    /// <param name="puids"> an array of puids </param>

    public GetObjectCommands_request(string[] puids):base()
    {
        // Builds one Object child per puid; an empty array gives no children, and a null array
        // throws.
        _elem("GetObjectCommands");
        for (int i = 0; i < puids.Length; i++)
        {
            _elem("Object");
            _attr_(PORTALUID_TAG,puids[i]);
            elem_();
        }
        elem_();
        root_();
    }

}
