/*
 * Builds and serialises the SOAP request document of a call. createPayloadXML declares every
 * namespace prefix on the envelope, adds the Body and the method element, and adds one child per
 * entry of the parameter table through createValueElement. createValueElement recurses for
 * Parameter arrays, and picks each value's xsi:type from its date class or from getXsdType.
 * marshal turns the finished document into UTF-8 text and traces it. Each createPayloadXML call
 * also records the method name and namespace on the instance.
 */
using System;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.xmlparser.xmlutils;
using org.w3c.dom;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// Builds the SOAP envelope of a call: one element in the method's namespace holding each
	/// parameter as an element typed with xsi:type, and writes it as text. An attached file is
	/// uploaded first and sent as the id the upload returned.
	/// </summary>
	public partial class SOAPCall
	{
		/// <summary>
		/// Fetched once for the type; marshal traces through it at level 1.
		/// </summary>
		static SOAPCall()
		{
			_trace = CATJSYMonitorFactory.getMonitor("LORDELORStsmartletsLight");
		}

		private Document createPayloadXML(System.String methodName, System.String methodNameNSURI, java.util.Hashtable @params)
		{
			// Kept on the instance, so each createPayloadXML call overwrites the previous call's
			// method name and namespace.
			this.methodName = methodName;
			this.targetObjectURI = methodNameNSURI;
			Document doc = XMLServices.getInstance().createDocumentImpl();
			// Names are built as "prefix:local" with plain createElement, so namespaces exist only
			// through the xmlns attributes set on the envelope below.
			Element envelope = doc.createElement(SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ELEM_ENVELOPE);
			envelope.setAttribute(SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SOAP_ENV, SOAPConstants.NS_URI_SOAP_ENV);
			envelope.setAttribute(SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SOAP_ENC, SOAPConstants.NS_URI_SOAP_ENC);
			envelope.setAttribute(SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SCHEMA_XSI, SOAPConstants.NS_URI_SCHEMA_XSI);
			envelope.setAttribute(SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SCHEMA_XSD, SOAPConstants.NS_URI_SCHEMA_XSD);
			envelope.setAttribute(SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SOF, SOAPConstants.NS_URI_SOF);
			// The encodingStyle attribute on the envelope applies SOAP encoding to the whole body.
			envelope.setAttribute(SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ATTR_ENCODING_STYLE, SOAPConstants.NS_URI_SOAP_ENC);
			doc.appendChild(envelope);
			Element body = doc.createElement(SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ELEM_BODY);
			envelope.appendChild(body);
			Element method = doc.createElement(SOAPConstants.NS_PRE_SMLETS + ":" + methodName);
			// The method element binds its own prefix to the method's namespace URI.
			method.setAttribute(SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SMLETS, methodNameNSURI);
			body.appendChild(method);
			// A null table gives an empty method element.
			if (@params != null)
			{
				// Hashtable enumeration order is unspecified, so the parameter elements need not
				// follow the order in which the entries were put.
				for (java.util.Enumeration keys = @params.keys(); keys.hasMoreElements();)
				{
					// Every key must be a String; any other key type makes the cast throw.
					System.String name = (System.String) keys.nextElement();
					method.appendChild(createValueElement(doc, name, @params.get(name)));
				}
			}
			return doc;
		}

		private Element createValueElement(Document doc, System.String name, System.Object value)
		{
			Element element = doc.createElement(name);
			System.String type = null;
			System.String text = null;
			// A null value gets the xsi null attribute and no type or text.
			if (value == null)
			{
				element.setAttribute(SOAPConstants.NS_PRE_SCHEMA_XSI + ":" + SOAPConstants.ATTR_NULL, SOAPConstants.ATTRVAL_TRUE);
				return element;
			}
			// A Parameter array becomes a SOAP-encoded array whose arrayType carries the count,
			// for example "Parameter[2]" for two entries; each item's Name and Value are built by
			// recursion, so a nested array nests again.
			if (value is Parameter[])
			{
				Parameter[] parameters = (Parameter[]) value;
				element.setAttribute(SOAPConstants.NS_PRE_SCHEMA_XSI + ":" + SOAPConstants.ATTR_TYPE, SOAPConstants.NS_PRE_SOAP_ENC + ":Array");
				element.setAttribute(SOAPConstants.NS_PRE_SOAP_ENC + ":" + SOAPConstants.ATTR_ARRAY_TYPE, SOAPConstants.NS_PRE_SOF + ":Parameter[" + parameters.Length + "]");
				for (int i = 0; i < parameters.Length; i++)
				{
					Element item = doc.createElement("Parameter");
					// A null name passes null, so that Name element carries the xsi null
					// attribute.
					item.appendChild(createValueElement(doc, "Name", (parameters[i].getName() == null) ? null : parameters[i].getName().ToString()));
					item.appendChild(createValueElement(doc, "Value", parameters[i].getValue()));
					element.appendChild(item);
				}
				return element;
			}
			// The file is uploaded while the payload is being built; the element's text is
			// whatever the upload returns, and any upload error propagates out of the build.
			if (value is AttachedFile)
			{
				System.String fileName = ((AttachedFile) value).getFileName();
				type = SOAPConstants.NS_PRE_SOF + ":file";
				text = new FileUploader(UploadURL).upload(fileName);
				element.setAttribute("name", getFileName(fileName));
			}
			else if (value is java.sql.Timestamp)
			{
				type = SOAPConstants.NS_PRE_SCHEMA_XSD + ":dateTime";
				text = DateTimeUtils.timeStampToISO8601String((java.util.Date) value);
			}
			else if (value is java.sql.Time)
			{
				type = SOAPConstants.NS_PRE_SCHEMA_XSD + ":time";
				text = DateTimeUtils.timeToISO8601String((java.util.Date) value);
			}
			else if (value is java.sql.Date)
			{
				type = SOAPConstants.NS_PRE_SCHEMA_XSD + ":date";
				text = DateTimeUtils.dateToISO8601String((java.util.Date) value);
			}
			else if (value is java.util.Date)
			{
				type = SOAPConstants.NS_PRE_SCHEMA_XSD + ":dateTime";
				text = DateTimeUtils.timeStampToISO8601String((java.util.Date) value);
			}
			else
			{
				type = getXsdType(value);
				// A Boolean is written as lowercase "true" or "false"; every other value is
				// written through ToString.
				text = (value is java.lang.Boolean) ? (((java.lang.Boolean) value).booleanValue() ? "true" : "false") : value.ToString();
			}
			element.setAttribute(SOAPConstants.NS_PRE_SCHEMA_XSI + ":" + SOAPConstants.ATTR_TYPE, type);
			element.appendChild(doc.createTextNode(text));
			return element;
		}

		private static System.String getXsdType(System.Object value)
		{
			// Tested in order, and any value that matches none of these classes, such as a String
			// or a Character, is typed as xsd string.
			System.String xsd = SOAPConstants.NS_PRE_SCHEMA_XSD + ":";
			if (value is java.lang.Boolean) return xsd + "boolean";
			if (value is java.lang.Integer) return xsd + "int";
			if (value is java.lang.Short) return xsd + "short";
			if (value is java.lang.Byte) return xsd + "byte";
			if (value is java.lang.Long) return xsd + "long";
			if (value is java.lang.Float) return xsd + "float";
			if (value is java.lang.Double) return xsd + "double";
			if (value is java.net.URL) return SOAPConstants.NS_PRE_SOF + ":url";
			return xsd + "string";
		}

		/// <summary>
		/// The envelope as text, with no line breaks between the elements.
		/// </summary>
		private System.String marshal(Document doc)
		{
			// The document is written into a byte buffer, then decoded as UTF-8.
			java.io.ByteArrayOutputStream stream = new java.io.ByteArrayOutputStream();
			new XMLWriter(stream, "").print(doc);
			System.String xml = stream.toString("UTF-8");
			if (_trace.isTracing(1))
				_trace.traceText("payload = " + xml);
			return xml;
		}
	}
}
