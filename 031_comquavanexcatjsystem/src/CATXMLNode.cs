using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// An XML element of the system: a CATXmlDefaultNode with typed attribute access, built from
	/// a document by createNode (every element of it a CATXMLNode) or made by tag and filled.
	/// A document that is not well-formed is reported as an IllegalArgumentException.
	/// </summary>
	public class CATXMLNode : CATXmlDefaultNode
	{
		private static readonly CATXmlApplication _application = new CATXmlApplication(java.lang.Class.FromType(typeof(CATXMLNode)));

		public CATXMLNode(System.String iTag) : base(iTag)
		{
		}

		public static CATXMLNode createNode(java.io.Reader iReader)
		{
			return (CATXMLNode) _application.readXmlStream(iReader);
		}

		public static CATXMLNode createNode(java.io.InputStream iInput)
		{
			return (CATXMLNode) _application.readXmlStream(iInput);
		}

		public static CATXMLNode createNode(System.IO.TextReader iReader)
		{
			return (CATXMLNode) _application.readXmlStream(iReader);
		}

		public static CATXMLNode createNode(java.io.File iFile)
		{
			java.io.InputStream input = new java.io.FileInputStream(iFile);
			try
			{
				return createNode(input);
			}
			finally
			{
				input.close();
			}
		}

		public virtual bool tagIs(System.String iTag)
		{
			return getTag().Equals(iTag);
		}

		/// <summary>
		/// The attribute's value, or the default when the node has no such attribute.
		/// </summary>
		public virtual System.String getAttr(System.String iName, System.String iDefault)
		{
			System.String value = getAttributeValue(iName);
			return (value != null) ? value : iDefault;
		}

		public virtual void setAttr(System.String iName, System.String iValue)
		{
			setAttributeValue(iName, iValue);
		}

		public virtual void setAttr(System.String iName, int iValue)
		{
			setAttributeValue(iName, java.lang.Integer.toString(iValue));
		}

		/// <summary>
		/// The first child; null for a leaf.
		/// </summary>
		public virtual CATXMLNode getFirstChild()
		{
			java.util.Enumeration e = getChildren();
			return e.hasMoreElements() ? (CATXMLNode) e.nextElement() : null;
		}

		public virtual void addNode(CATXMLNode iNode)
		{
			addChild(iNode);
		}
	}
}
