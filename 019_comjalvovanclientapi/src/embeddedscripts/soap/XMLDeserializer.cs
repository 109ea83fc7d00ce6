/*
 * Turns the body of an EmbeddedScripts SOAP response into a Java value. deserializeResponse picks
 * the value element, reads its xsi:type attribute and dispatches on it to the parse helpers, which
 * read the element's text through getStringFromNode; date and time values go through parseDate,
 * and text lookups use XMLTools. The two getEmptyString methods give the default text for an empty
 * value: "0" for integer and short, "0.0" for double, otherwise an empty string.
 */
namespace com.jalvovan.client.api.embeddedscripts.soap;

using System;
using org.w3c.dom;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.pprgenericws.pprreplica;

//Notice that the deserialization is for generic scripts.
public partial class XMLDeserializer
{
  //////////////////
  // Trace object

  /** Object used to output (in a formatted way) messages to the Trace, */
  private static CATIMonitor _trace;

  /////////////////
  // Response deserialization
  public virtual object deserializeResponse(Node node)
  {
    // A null node gives null.
    if(node != null)
    {
      // If an STES:ExecuteResponse element exists anywhere below the node, the value is that
      // element's first child; otherwise it is the node's own first child. The cast to Element
      // throws for any other kind of node.
      NodeList firstChildList = ((Element) node).getElementsByTagName("STES:ExecuteResponse");
      Node response = firstChildList.getLength() > 0 ? firstChildList.item(0).getFirstChild() : node.getFirstChild();
      NamedNodeMap attrMap = response.getAttributes();
      // A value node with no attribute map, such as a text node, falls through to return null
      // rather than raising a fault.
      if(attrMap != null)
      {
        Node result = attrMap.getNamedItem("xsi:type");
        if(result != null)
        {
          // Lower-casing makes every test below case-insensitive, so xsd:dateTime matches the
          // "xsd:datetime" check.
          string serverType = result.getNodeValue().ToLower();
        // Date types
          if(serverType == "xsd:date")
          {
            string serverValue = (XMLTools.getTextOnlyChild(response)).getNodeValue();
            java.util.Date d = (java.util.Date) this.parseDate(serverValue);
            // An unparsable date comes back as null instead of an exception, here and in the two
            // branches below.
            if(d == null)
              return null;
            return new java.sql.Date(d.getTime());
          }
          if(serverType == "xsd:time")
          {
            string serverValue = (XMLTools.getTextOnlyChild(response)).getNodeValue();
            java.util.Date d = (java.util.Date) this.parseDate(serverValue);
            if(d == null)
              return null;
            return new java.sql.Time(d.getTime());
          }
          if(serverType == "xsd:datetime")
          {
            string serverValue = (XMLTools.getTextOnlyChild(response)).getNodeValue();
            java.util.Date d = (java.util.Date) this.parseDate(serverValue);
            if(d == null)
              return null;
            return new java.sql.Timestamp(d.getTime());
          }
          // From here the tests match substrings, so their order settles overlapping names:
          // xsd:unsignedByte also contains "byte" but is caught by the unsignedbyte test first and
          // becomes a Short, which holds 0 to 255, while Byte stops at 127.
          if(serverType.IndexOf("string", StringComparison.Ordinal) != -1)
          {
            Node textNode = XMLTools.getTextOnlyChild(response);
            // An empty element has no text child, so it yields an empty string; in this method
            // only xsi:null yields null.
            if(textNode == null)
              return "";
            else
              return textNode.getNodeValue();
          }
          if(serverType.IndexOf("boolean", StringComparison.Ordinal)       != -1) return  this.parseBoolean(response);
          if(serverType.IndexOf("float", StringComparison.Ordinal)         != -1) return  this.parseFloat(response);
          if(serverType.IndexOf("double", StringComparison.Ordinal)        != -1) return  this.parseDouble(response);
          // Any type containing "int", such as xsd:integer or xsd:unsignedInt, becomes an Integer;
          // xsd:unsignedShort becomes one too, since 65535 exceeds Short.
          if(serverType.IndexOf("int", StringComparison.Ordinal)           != -1) return  this.parseInteger(response);
          if(serverType.IndexOf("unsignedshort", StringComparison.Ordinal) != -1) return  this.parseInteger(response);
          if(serverType.IndexOf("short", StringComparison.Ordinal)         != -1) return  this.parseShort(response);
          if(serverType.IndexOf("unsignedbyte", StringComparison.Ordinal)  != -1) return  this.parseShort(response);
          if(serverType.IndexOf("byte", StringComparison.Ordinal)          != -1) return  this.parseByte(response);
          if(serverType == "sof:url")                   return  this.parseURL(response);
          // Record lists are parsed from the whole node passed in, not from the value child.
          if(serverType.IndexOf("sof:recordlist", StringComparison.Ordinal) != -1) return  this.parseRecordListAsReplica(node);
          // ixf:xml and every type not matched above, such as xsd:long, are returned as the value
          // node's children.
          if(serverType == "ixf:xml")                   return  this.parseNodeList(response);

          // If nothing, the get all childern as node
          return this.parseNodeList(response);
        }
        else
        {
          // Without xsi:type, only an explicit xsi:null is accepted as a valid empty result; any
          // other attribute set raises the parse fault.
          result = attrMap.getNamedItem("xsi:null");
          if(result != null)
            return null;
        }
        throw new SOAPException("EmbeddedScripts SOAP module - General Parse fault.");
      }
    }
    return null;
  }

  /////////////////
  // Parse methods

  public virtual string getEmptyStringForClass(java.lang.Class type) {
    if(type == java.lang.Class.FromType(typeof(java.lang.Integer)) || type == java.lang.Class.FromType(typeof(java.lang.Short)))
      return "0";
    else if(type == java.lang.Class.FromType(typeof(java.lang.Double)))
      return "0.0";
    else
      return "";
  }

  public virtual string getEmptyStringForAttributeType(AttributeType attrType) {
    if(attrType == AttributeType.Integer || attrType == AttributeType.Short)
      return "0";
    else if(attrType == AttributeType.Double)
      return "0.0";
    else
      return "";
  }

  private object parseBoolean(Node node)
  {
    // Case-insensitive: "1", "true" and "TRUE" give true; any other text, including "yes" or an
    // empty string, gives false.
    string value = getStringFromNode(node).ToLower();
    return ("1".Equals(value) || "true".Equals(value)) ? new java.lang.Boolean(true) : new java.lang.Boolean(false);
  }
  /// <summary>
  /// The numeric helpers use the wrapper constructors that parse text, so malformed or out-of-range
  /// text, such as "300" for a byte, throws NumberFormatException.
  /// </summary>
  private object parseByte(Node node)
  {
    return new java.lang.Byte(getStringFromNode(node));
  }
  private object parseDouble(Node node)
  {
    return new java.lang.Double(getStringFromNode(node));
  }
  private object parseFloat(Node node)
  {
    return new java.lang.Float(getStringFromNode(node));
  }
  private object parseInteger(Node node)
  {
    return new java.lang.Integer(getStringFromNode(node));
  }
  private object parseShort(Node node)
  {
    return new java.lang.Short(getStringFromNode(node));
  }
  private object parseString(Node node)
  {
    return getStringFromNode(node);
  }
}
