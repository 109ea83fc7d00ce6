using System;
using java.util;
using com.quavanex.catjsystem;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// Reading of the process descriptions: every call takes a null node as a node with nothing.
	/// </summary>
	public class XMLManipulator
	{
		public XMLManipulator()
		{
		}

		/// <summary>
		/// The attribute's value; null when the node has no such attribute.
		/// </summary>
		public static String getAttributeValue(CATXMLNode node, String name)
		{
			if (node == null)
				return null;
			return node.getAttributeValue(name);
		}

		/// <summary>
		/// The first child of that tag; null when there is none.
		/// </summary>
		public static CATXMLNode getChildNode(CATXMLNode node, String tag)
		{
			if (node == null)
				return null;
			Enumeration e = node.getChildren();
			while (e.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode)e.nextElement();
				if (child.getTag().Equals(tag))
					return child;
			}
			return null;
		}

		/// <summary>
		/// The children of that tag in document order (an empty array when there is none); null
		/// for a null node.
		/// </summary>
		public static CATXMLNode[] getElements(CATXMLNode node, String tag)
		{
			if (node == null)
				return null;
			Vector v = new Vector();
			Enumeration e = node.getChildren();
			while (e.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode)e.nextElement();
				if (child.getTag().Equals(tag))
					v.addElement(child);
			}
			CATXMLNode[] result = new CATXMLNode[v.size()];
			v.copyInto(result);
			return result;
		}
	}
}
