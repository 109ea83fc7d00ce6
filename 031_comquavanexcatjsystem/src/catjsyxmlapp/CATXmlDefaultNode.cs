using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	/// <summary>
	/// A plain XML element: its tag, its attributes in the order they were set, its text content
	/// and its children. A CATXmlApplication makes one for each element that has no class of its
	/// own.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/catjsystem/catjsyxmlapp/ICATXml;")]
	public class CATXmlDefaultNode : ICATXml
	{
		private System.String _tag;
		private java.util.Vector _attributeNames = new java.util.Vector();
		private java.util.Hashtable _attributes = new java.util.Hashtable();
		private System.String _content = "";
		private java.util.Vector _children = new java.util.Vector();

		public CATXmlDefaultNode(System.String iTag)
		{
			_tag = iTag;
		}

		/// <summary>
		/// A node with the tag, attributes, content and children of another one.
		/// </summary>
		public CATXmlDefaultNode(CATXmlDefaultNode iNode)
		{
			_tag = iNode._tag;
			for (int i = 0; i < iNode._attributeNames.size(); i++)
				setAttributeValue((System.String) iNode._attributeNames.elementAt(i), (System.String) iNode._attributes.get(iNode._attributeNames.elementAt(i)));
			_content = iNode._content;
			for (int i = 0; i < iNode._children.size(); i++)
				_children.addElement(iNode._children.elementAt(i));
		}

		public virtual System.String getTag()
		{
			return _tag;
		}

		/// <summary>
		/// The value of the attribute; null when the node has none of that name.
		/// </summary>
		public virtual System.String getAttributeValue(System.String iName)
		{
			return (System.String) _attributes.get(iName);
		}

		/// <summary>
		/// A null value removes the attribute.
		/// </summary>
		public virtual void setAttributeValue(System.String iName, System.String iValue)
		{
			if (iValue == null)
			{
				_attributes.remove(iName);
				_attributeNames.removeElement(iName);
				return;
			}
			if (_attributes.put(iName, iValue) == null)
				_attributeNames.addElement(iName);
		}

		public virtual java.util.Enumeration getAttributeNames()
		{
			return _attributeNames.elements();
		}

		/// <summary>
		/// The text of the element; "" when it has none.
		/// </summary>
		public virtual System.String getContent()
		{
			return _content;
		}

		public virtual void setContent(System.String iContent)
		{
			_content = (iContent != null) ? iContent : "";
		}

		public virtual void addChild(ICATXml iChild)
		{
			_children.addElement(iChild);
		}

		/// <summary>
		/// The children in document order; an empty enumeration for a leaf.
		/// </summary>
		public virtual java.util.Enumeration getChildren()
		{
			return _children.elements();
		}

		/// <summary>
		/// Writes the node and its children as XML, without declaration or added blanks: the
		/// content first, then the children.
		/// </summary>
		public virtual void streamNode(java.io.Writer iWriter)
		{
			iWriter.write("<" + _tag);
			for (int i = 0; i < _attributeNames.size(); i++)
			{
				System.String name = (System.String) _attributeNames.elementAt(i);
				iWriter.write(" " + name + "=\"" + escape((System.String) _attributes.get(name)) + "\"");
			}
			if (_content.Length == 0 && _children.isEmpty())
			{
				iWriter.write("/>");
				return;
			}
			iWriter.write(">");
			iWriter.write(escape(_content));
			for (int i = 0; i < _children.size(); i++)
			{
				CATXmlDefaultNode child = _children.elementAt(i) as CATXmlDefaultNode;
				if (child != null)
					child.streamNode(iWriter);
			}
			iWriter.write("</" + _tag + ">");
		}

		internal static System.String escape(System.String iText)
		{
			return System.Security.SecurityElement.Escape(iText);
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// The node as XML (streamNode).
		/// </summary>
		public override System.String ToString()
		{
			java.io.StringWriter sw = new java.io.StringWriter();
			streamNode(sw);
			return sw.ToString();
		}
	}
}
