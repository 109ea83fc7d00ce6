/*
 * Serializes a DOM node tree as XML text through a PrintWriter wrapped around an output stream.
 * print hands the root to printNode, which recurses through child lists and emits a declaration
 * for a document node, start tags with name-sorted attributes, escaped text, entity references,
 * processing instructions and end tags. Node types not listed in the switch print nothing. print
 * closes the writer, and with it the stream, when done, so one instance serves one call.
 */
using System;
using System.Text;
using org.w3c.dom;

namespace com.quavanex.xmlparser.xmlutils
{

	public class XMLWriter
	{
		private java.io.PrintWriter outStream;
    /// <summary>
    /// Appended after an element's end tag unless the next sibling is text containing whitespace.
    /// </summary>
    private string lineSeparator;
    
		/// <summary>
		/// Prints to outStream in the default encoding; lineSeparator ends the lines that print
		/// breaks.
		/// </summary>
		public XMLWriter(java.io.OutputStream outStream, string lineSeparator)
		{
			this.outStream = new java.io.PrintWriter(outStream);
			this.lineSeparator = lineSeparator;
		}
    
		public virtual void  print(Node node)
		{
      
			printNode(node);
			outStream.close();
		}
    
		private void  printNode(Node node)
		{
			// A null child is skipped, so recursion ends without output.
			if (node == null)
				return ;
      
			int type = node.getNodeType();
      
			switch (type)
			{
      
				case org.w3c.dom.Node.DOCUMENT_NODE: 
					{
						outStream.println("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
						NodeList children = node.getChildNodes();
            
						if (children != null)
						{
							for (int iChild = 0; iChild < children.getLength(); iChild++)
							{
								printNode(children.item(iChild));
							}
						}
						outStream.flush();
						break;
					}
          
				case org.w3c.dom.Node.ELEMENT_NODE: 
					{
						outStream.print('<');
						outStream.print(node.getNodeName());

						// Attributes print in ordinal name order, so the output does not depend on
						// the order of the DOM map.
						Attr[] attrs = sortAttributes(node.getAttributes());

						for (int i = 0; i < attrs.Length; i++)
						{
							Attr attr = attrs[i];
							outStream.print(' ');
							outStream.print(attr.getNodeName());
							outStream.print("=\"");
							outStream.print(normalize(attr.getNodeValue()));
							outStream.print('"');
						}
						
						// The start tag is always closed here, so an element with no children
						// prints as <a></a>, never <a/>.
						outStream.print('>');

						NodeList children = node.getChildNodes();
						if (children != null)
						{
							for (int iChild = 0; iChild < children.getLength(); iChild++)
							{
								printNode(children.item(iChild));
							}
						}
						break;
					}
          
				case org.w3c.dom.Node.ENTITY_REFERENCE_NODE: 
					{
						outStream.print('&');
						outStream.print(node.getNodeName());
						outStream.print(';');
						break;
					}
          
				// CDATA content is escaped like text instead of being written as a CDATA section;
				// for example, a<b becomes a&lt;b.
				case org.w3c.dom.Node.CDATA_SECTION_NODE: 
				case org.w3c.dom.Node.TEXT_NODE: 
					{
						outStream.print(normalize(node.getNodeValue()));
						break;
					}
          
				case org.w3c.dom.Node.PROCESSING_INSTRUCTION_NODE: 
					{
						outStream.print("<?");
						outStream.print(node.getNodeName());
						String data = node.getNodeValue();
						// A null or empty value prints just <?target?> with no trailing space.
						if (data != null && data.Length > 0)
						{
							outStream.print(' ');
							outStream.print(data);
						}
						outStream.print("?>");
						break;
					}
			}
      
			// The end tag comes after the switch, so all children have already been printed by the
			// recursion.
			if (type == org.w3c.dom.Node.ELEMENT_NODE)
			{
				outStream.print("</");
				outStream.print(node.getNodeName());
				Node sibling = node.getNextSibling();
				// For example, if </a> is followed by the text node " y", it prints "</a> y" with
				// no break; a following element, or no sibling at all, gets the line separator.
				if (sibling != null
					&& sibling.getNodeType() == org.w3c.dom.Node.TEXT_NODE
					&& containsWhitespace(sibling.getNodeValue()))
				{
					outStream.print('>');
				}
				else
				{
					outStream.print(">" + lineSeparator);
				}
			}
		}
    
		private bool containsWhitespace(String text)
		{
			if (text == null)
				return false;
			// Any whitespace character anywhere counts, not only a leading one.
			for (int i = 0; i < text.Length; i++)
			{
				if (java.lang.Character.isWhitespace(text[i]))
					return true;
			}
			return false;
		}
    
		private String normalize(String s)
		{
			if (s == null)
				return "";
			
			// Only the four characters below are escaped; apostrophes and everything else pass
			// through, so a"b&c becomes a&quot;b&amp;c.
			StringBuilder buffer = new StringBuilder();
			
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				
				switch (c)
				{
					
					case '<':
					{
						buffer.Append("&lt;");
						break;
					}
					
					case '>':
					{
						buffer.Append("&gt;");
						break;
					}
					
					case '&':
					{
						buffer.Append("&amp;");
						break;
					}

					case '\"':
						{
							buffer.Append("&quot;");
							break;
						}
					
					default: 
					{
						buffer.Append(c);
						break;
					}
					
				}
			}
			
			return buffer.ToString();
		}
    
		private Attr[] sortAttributes(NamedNodeMap attrs)
		{
			if (attrs == null)
			{
				// A null map yields an empty array, so the caller's loop prints no attributes.
				return new Attr[0];
			}
			
			int len = attrs.getLength();
			Attr[] array = new Attr[len];
			for (int i = 0; i < len; i++)
			{
				array[i] = (Attr) attrs.item(i);
			}
			// This is a selection sort. Each pass finds the smallest name from position i onward
			// and swaps it into place. The strict < keeps the first of equal names, and a length
			// of 0 or 1 skips the loop.
			for (int i = 0; i < len - 1; i++)
			{
				String name = array[i].getNodeName();
				int index = i;
        
				for (int j = i + 1; j < len; j++)
				{
					String curName = array[j].getNodeName();
					if (String.CompareOrdinal(curName, name) < 0)
					{
						name = curName;
						index = j;
					}
				}
        
				if (index != i)
				{
					Attr temp = array[i];
					array[i] = array[index];
					array[index] = temp;
				}
			}

			return (array);
		}
	}
}
