namespace com.jalvovan.client.api.embeddedscripts.soap;

using System;
using org.w3c.dom;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.pprgenericws.pprreplica;
using com.quavanex.xmlparser.xmlutils;

/// <summary>
/// The parse methods that read a response value from its text: dates in ISO 8601, URLs, node
/// lists, record lists sent as a replica's XML document.
/// </summary>
public partial class XMLDeserializer
{
  static XMLDeserializer()
  {
    _trace = CATJSYMonitorFactory.getMonitor("LORDELORStsmartletsLight");
  }

  /// <summary>
  /// A timestamp, a date or a time in ISO 8601 form; empty text gives null.
  /// </summary>
  private object parseDate(string serverValue)
  {
    if(serverValue == null || serverValue.Trim().Length == 0)
      return null;
    string value = serverValue.Trim();
    if(value.IndexOf('T') > 0)
      return DateTimeUtils.ISO8601StringToTimeStamp(value);
    if(value.IndexOf(':') > 0)
      return DateTimeUtils.ISO8601StringToTime(value);
    return DateTimeUtils.ISO8601StringToDate(value);
  }

  private object parseURL(Node node)
  {
    return new java.net.URL(getStringFromNode(node));
  }

  /// <summary>
  /// The record list held by the value element (the first child of the STES:ExecuteResponse
  /// under node, or of node) as the replica whose XML document it holds.
  /// </summary>
  private object parseRecordListAsReplica(Node node)
  {
    NodeList responses = ((Element) node).getElementsByTagName("STES:ExecuteResponse");
    Node value = responses.getLength() > 0 ? responses.item(0).getFirstChild() : node.getFirstChild();
    Node document = XMLTools.getElementOnlyChild(value);
    if(document == null)
      return null;
    java.io.ByteArrayOutputStream stream = new java.io.ByteArrayOutputStream();
    new XMLWriter(stream, "").print(document);
    Replica replica = new Replica();
    replica.parse(new java.io.StringReader(stream.toString("UTF-8")));
    return replica;
  }

  /// <summary>
  /// The child nodes of the value element, for XML and unknown types.
  /// </summary>
  private object parseNodeList(Node node)
  {
    return node.getChildNodes();
  }

  /// <summary>
  /// The text of the node's text child, "" when it has none.
  /// </summary>
  private string getStringFromNode(Node node)
  {
    Node textNode = XMLTools.getTextOnlyChild(node);
    if(textNode == null)
      return "";
    return textNode.getNodeValue();
  }
}
