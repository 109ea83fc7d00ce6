/*
 * Collects the names used to build and read SOAP messages and to reach the server: HTTP header
 * names, namespace prefixes with their URIs, envelope element and attribute names, fault codes and
 * URL paths. The const entries are literals. The static readonly ones are joined from them when
 * the class is first used.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	public class SOAPConstants
	{
		public const System.String HTTP_VERSION = "1.0";
		public const System.String HTTP_POST = "POST";
		public const System.String HEADER_HOST = "Host";
		public const System.String HEADER_CONTENT_TYPE = "Content-Type";
		public const System.String HEADER_CONTENT_LENGTH = "Content-Length";
		public const System.String SOAP_ACTION = "SOAPAction";
		public const System.String NS_PRE_XMLNS = "xmlns";
		/// <summary>
		/// This prefix is joined with "-ENV" and "-ENC" below, giving "SOAP-ENV" and "SOAP-ENC".
		/// </summary>
		public const System.String NS_PRE_SOAP = "SOAP";
		/// <summary>
		/// The static readonly fields are built from the constants before them.
		/// </summary>
		public static readonly System.String NS_PRE_SOAP_ENV = NS_PRE_SOAP + "-ENV";
		public static readonly System.String NS_PRE_SOAP_ENC = NS_PRE_SOAP + "-ENC";
		/// <summary>
		/// Each prefix here pairs with the NS_URI_ entry that has the same suffix, for example xsi
		/// with the XMLSchema-instance URI.
		/// </summary>
		public const System.String NS_PRE_SCHEMA_XSI = "xsi";
		public const System.String NS_PRE_SCHEMA_XSD = "xsd";
		public const System.String NS_PRE_SOF = "sof";
		public const System.String NS_PRE_SMLETS = "STES";
		/// <summary>
		/// FileUploader searches replies by this tag name.
		/// </summary>
		public static readonly System.String SOAP_FAULT = NS_PRE_SOAP_ENV + ":" + ELEM_FAULT;
		public const System.String NS_URI_XMLNS = "http://www.w3.org/2000/xmlns/";
		public const System.String NS_URI_SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/";
		public const System.String NS_URI_SOAP_ENC = "http://schemas.xmlsoap.org/soap/encoding/";
		public const System.String NS_URI_SCHEMA_XSI = "http://www.w3.org/2001/XMLSchema-instance";
		public const System.String NS_URI_SCHEMA_XSD = "http://www.w3.org/2001/XMLSchema";
		public const System.String NS_URI_IBM_SOAP = "http://www.ibm.com/namespaces/ibm-soap";
		public const System.String NS_URI_IBM_DEPLOYMENT = "http://www.ibm.com/namespaces/ibm-soap/deployment";
		public const System.String NS_URI_LITERAL_XML = "http://www.ibm.com/namespaces/ibm-soap/literalxml";
		public const System.String NS_URI_BML_ENC = "http://www.ibm.com/namespaces/bml";
		public const System.String NS_URI_XMI_ENC = "http://www.ibm.com/namespaces/xmi";
		public const System.String NS_URI_SOF = "http://www.jalvovan.com/dev/ns/SOF/2.0";
		public const System.String HEADERVAL_CONTENT_TYPE = "text/xml";
		/// <summary>
		/// This is the same status value that FileUploader checks as a literal 200.
		/// </summary>
		public const int HEADERVAL_STATUS_CODE_OK = 200;
		public const System.String ELEM_ENVELOPE = "Envelope";
		public const System.String ELEM_BODY = "Body";
		public const System.String ELEM_HEADER = "Header";
		/// <summary>
		/// ELEM_FAULT is a const, so SOAP_FAULT can use it although it is declared later. The
		/// result is the qualified name "SOAP-ENV:Fault", and a DOM tag-name search matches it only
		/// when the reply uses that exact prefix.
		/// </summary>
		public const System.String ELEM_FAULT = "Fault";
		public const System.String ELEM_FAULT_CODE = "faultcode";
		public const System.String ELEM_FAULT_STRING = "faultstring";
		public const System.String ELEM_FAULT_ACTOR = "faultactor";
		public const System.String ELEM_DETAIL = "detail";
		public const System.String ATTR_ENCODING_STYLE = "encodingStyle";
		public const System.String ATTR_MUST_UNDERSTAND = "mustUnderstand";
		public const System.String ATTR_TYPE = "type";
		public const System.String ATTR_NULL = "null";
		public const System.String ATTR_ARRAY_TYPE = "arrayType";
		public const System.String ATTR_REF = "href";
		public const System.String ATTR_ID = "id";
		public const System.String ATTRVAL_TRUE = "true";
		/// <summary>
		/// Each fault code is "SOAP-ENV:" plus a name, so FAULT_CODE_CLIENT is "SOAP-ENV:Client".
		/// Readonly fields are set in declaration order. A field that reads another readonly field
		/// must come after it, or it sees null, which concatenation turns into an empty string.
		/// </summary>
		public static readonly System.String FAULT_CODE_VERSION_MISMATCH = NS_PRE_SOAP_ENV + ":VersionMismatch";
		public static readonly System.String FAULT_CODE_MUST_UNDERSTAND = NS_PRE_SOAP_ENV + ":MustUnderstand";
		public static readonly System.String FAULT_CODE_CLIENT = NS_PRE_SOAP_ENV + ":Client";
		public static readonly System.String FAULT_CODE_SERVER = NS_PRE_SOAP_ENV + ":Server";
		public static readonly System.String FAULT_CODE_PROTOCOL = NS_PRE_SOAP_ENV + ":Protocol";
		/// <summary>
		/// Built from the fault code just above and the envelope namespace URI in quotes.
		/// </summary>
		public static readonly System.String ERR_MSG_VERSION_MISMATCH = FAULT_CODE_VERSION_MISMATCH + ": Envelope element must be associated with the '" + NS_URI_SOAP_ENV + "' namespace.";
		public const System.String URL_VERSION_1_0 = "/1.0/Default.asp";
		public const System.String URL_JALVOVAN_API = "/jalvovan/api";
		/// <summary>
		/// Each path is URL_JALVOVAN_API plus a service segment plus URL_VERSION_1_0, so the upload
		/// path ends in "/upload/1.0/Default.asp".
		/// </summary>
		public static readonly System.String URL_EMBEDDEDSCRIPTS = URL_JALVOVAN_API + "/embeddedscripts" + URL_VERSION_1_0;
		public static readonly System.String URL_UPLOAD = URL_JALVOVAN_API + "/upload" + URL_VERSION_1_0;

	    public virtual object MemberwiseClone() {
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
		    return ObjectImpl.jloToString(this);
		}
	}
}
