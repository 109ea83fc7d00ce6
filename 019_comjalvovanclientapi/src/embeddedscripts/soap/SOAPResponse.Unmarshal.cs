using System;
using com.quavanex.xmlparser.xmlutils;
using org.w3c.dom;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// Reads the payload: a SOAP fault anywhere in it makes this a fault response, otherwise the
	/// value is deserialized from the method's response element, the first element in the body.
	/// </summary>
	public partial class SOAPResponse
	{
		public virtual void unmarshall()
		{
			XMLReader xmlReader = new XMLReader();
			xmlReader.parse(new org.xml.sax.InputSource(new java.io.StringReader(payload)));
			Document doc = xmlReader.getDocument();
			if (doc.getElementsByTagName(SOAPConstants.SOAP_FAULT).getLength() != 0)
			{
				fault = true;
				sfault = unmarshalFault(doc);
				return;
			}
			Node body = XMLTools.getOnlyChildByName(doc.getDocumentElement(), SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ELEM_BODY);
			if (body == null)
			{
				throw new SOAPException("EmbeddedScripts SOAP module - No SOAP body in the response to " + methodName + ".");
			}
			value = new XMLDeserializer().deserializeResponse(XMLTools.getElementOnlyChild(body));
		}

		/// <summary>
		/// The code, text and details of the first fault of the document.
		/// </summary>
		public static SOAPFault unmarshalFault(Document doc)
		{
			Node faultNode = doc.getElementsByTagName(SOAPConstants.SOAP_FAULT).item(0);
			return new SOAPFault(getFaultPart(faultNode, SOAPConstants.ELEM_FAULT_CODE),
			                     getFaultPart(faultNode, SOAPConstants.ELEM_FAULT_STRING),
			                     getFaultPart(faultNode, SOAPConstants.ELEM_DETAIL));
		}

		private static System.String getFaultPart(Node faultNode, System.String name)
		{
			Node part = XMLTools.getOnlyChildByName(faultNode, name);
			return (part == null) ? null : XMLTools.getValidValue(part);
		}
	}
}
