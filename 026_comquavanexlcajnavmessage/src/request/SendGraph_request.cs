namespace com.quavanex.lcajnavmessage.request;


using java.util;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
/// Send a graph to a 4ds applet
/// </summary>
/// <param name="params"> the parameters that define the application server </param>
/// <param name="xmldata"> the xml data that defines the link/object tree </param>
/// <returns> xml document of the request
/// </returns>

public class SendGraph_request:BaseXmlRequest
{
    /// <summary>
    /// Constructs a request
    /// </summary>
    /// <param name="params_"> the parameters of the graph to send </param>
    /// <param name="xmldata"> the xml defining the snapshot </param>

    public SendGraph_request(Hashtable params_,string xmldata):base()
    {
        _elem("SendGraph");
        // Parameters come before the graph XML inside SendGraph.
        _params_(params_);
        _node_(xmldata);
        elem_();
        root_();
    }
}
