namespace com.quavanex.lcajnavmessage;


using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  Interface to receive xml formatted communication.
// @version $Id$
/// </summary>

public interface ProcessMessageIF
{
    /// <summary>
    /// Takes one incoming message and returns a bool.
    /// </summary>
    bool processMessage(BaseXmlMessage iMessage);
}
