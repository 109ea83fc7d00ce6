namespace com.quavanex.lcajnavmessage.request;

using System;

using java.util;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
/// Execute a server command with a parameter list </summary>
/// <returns> xml document of the request command object tree
/// </returns>

public class ExecuteCommand_request:BaseXmlRequest
{
    /// <summary>
    /// Constructs a request
    /// </summary>
    /// <param name="puids"> an array of puids </param>
    /// <param name="noids"> the node ids matching the puids </param>
    /// <param name="command"> the name of the command to execute </param>
    /// <param name="params_"> name value parameter pairs </param>


    public ExecuteCommand_request(string[] puids,string[] noids,string command,Hashtable params_):base()
    {
        // Parameters are written before the Object elements, so they come first in the message.
        _elem("ExecuteCommand");
        _attr_("Command",command);
        _params_(params_);
        for (int i = 0; i < puids.Length; i++)
        {
            _elem("Object");
            _attr_(PORTALUID_TAG,puids[i]);
            // NodeID is optional. It is added only when noids is given and has an entry at the
            // same index, so a shorter noids array leaves the extra objects without one.
            if (noids != null && i < noids.Length)
                _attr_("NodeID",noids[i]);
            elem_();
        }
        elem_();
        root_();
    }
}
