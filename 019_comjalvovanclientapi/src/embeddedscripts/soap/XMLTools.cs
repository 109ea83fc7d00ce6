/*
 * Static helpers that look only at the direct children of a DOM node: the first element, the first
 * text node, the first element with an exact name, or the text of the first text child. Each
 * returns null when no child matches or the child list is null.
 */
namespace com.jalvovan.client.api.embeddedscripts.soap;

using org.w3c.dom;

public class XMLTools
{
  //////////////////
  // Static parse methods
  public static Node getElementOnlyChild(Node node)
  {
    return getTpyedOnlyChild(node, Node.ELEMENT_NODE);
  }
  public static Node getTextOnlyChild(Node node)
  {
    return getTpyedOnlyChild(node, Node.TEXT_NODE);
  }
  public static Node getOnlyChildByName(Node node, string name)
  {
    NodeList nodes = node.getChildNodes();
    Node child     = null;
    int length     = nodes == null ? 0 : nodes.getLength();
    for(int i = 0; i<length; i++)
    {
      child = nodes.item(i);
      short type = child.getNodeType();
      string nodeName = child.getNodeName();
      // Names compare ordinally, so the match is case-sensitive and includes any prefix: "sof:row"
      // does not match "row".
      if(type == Node.ELEMENT_NODE && string.CompareOrdinal(name, nodeName) == 0)
        return child;
    }
    return null;
  }
  public static string getValidValue(Node node)
  {
    // An element with no text child gives null, not an empty string.
    Node textNode = XMLTools.getTextOnlyChild(node);
    if(textNode != null)
      return textNode.getNodeValue();
    return null;
  }

  ////
  // Utilities
  private static Node getTpyedOnlyChild(Node node, short typeOfNode)
  {
    // Returns the first child of the requested type even when several exist; a null child list
    // counts as empty.
    NodeList nodes = node.getChildNodes();
    Node child     = null;
    short type;
    int length     = nodes == null ? 0 : nodes.getLength();
    for(int i = 0; i<length; i++)
    {
      child = nodes.item(i);
      type = child.getNodeType();
      if(type == typeOfNode)
        return child;
    }
    return null;
  }
}
