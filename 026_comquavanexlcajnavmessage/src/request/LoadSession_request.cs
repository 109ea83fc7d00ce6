namespace com.quavanex.lcajnavmessage.request;


using com.quavanex.lcajnavmessage.xml;

/// <summary>
/// loads a session
/// </summary>
/// <param name="xmlData"> the xml data of the session to load </param>
/// <returns> xml document of the request object </returns>

public class LoadSession_request:BaseXmlRequest
{
    /// <summary>
    /// Constructs a load request based on session xml data
    /// </summary>
    /// <param name="xmlData"> the xml data of the session to be loaded </param>

    public LoadSession_request(string xmlData):base()
    {
        _elem("LoadSession");
        // The session XML string is added as content of LoadSession through _node_.
        _node_(xmlData);
        elem_();
        root_();
    }



}
