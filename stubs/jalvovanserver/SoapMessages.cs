// Stand-in of the JalvoVan PDM server: the SOAP 1.1 messages it reads and writes, in the form part
// 019's client sends and reads (SOAP-ENV/xsi/xsd prefixes, STES:<Method>Response, typed <Result>).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace JalvoVan.Server
{
    /// <summary>An HTTP status and the XML sent with it.</summary>
    public sealed class SoapAnswer
    {
        public int Status { get; }
        public string Xml { get; }
        public SoapAnswer(int status, string xml) { Status = status; Xml = xml; }

        public static SoapAnswer Fault(int status, string code, string text, string detail = null)
            => new SoapAnswer(status, SoapMessages.Envelope(w =>
            {
                w.WriteStartElement("SOAP-ENV", "Fault", SoapMessages.NsEnvelope);
                w.WriteElementString("faultcode", code);
                w.WriteElementString("faultstring", text);
                if (detail != null) w.WriteElementString("detail", detail);
                w.WriteEndElement();
            }));
    }

    /// <summary>A call read from a request: its method and its parameters by name, already typed.</summary>
    public sealed class SoapCall
    {
        public string Method;
        public string Namespace;
        public readonly Dictionary<string, object> Params = new Dictionary<string, object>();
    }

    /// <summary>A parameter value the request sent as xsi:type="sof:file": the id of an uploaded file.</summary>
    public sealed class FileReference
    {
        public string Id, Name;
        public override string ToString() => Id;
    }

    public static class SoapMessages
    {
        public const string NsEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string NsEncoding = "http://schemas.xmlsoap.org/soap/encoding/";
        public const string NsXsi = "http://www.w3.org/2001/XMLSchema-instance";
        public const string NsXsd = "http://www.w3.org/2001/XMLSchema";
        public const string NsSof = "http://www.jalvovan.com/dev/ns/SOF/2.0";
        public const string NsIxf = "http://www.jalvovan.com/dev/ns/IXF/1.0";
        public const string NsEmbeddedScripts = "http://www.jalvovan.com/dev/ns/iplatform/embeddedscripts";
        public const string FaultClient = "SOAP-ENV:Client";
        public const string FaultServer = "SOAP-ENV:Server";
        public const string FaultVersionMismatch = "SOAP-ENV:VersionMismatch";

        /// <summary>The text of the date and time types: local time, as the client writes and reads it.</summary>
        public const string DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fff";

        /// <summary>Reads the envelope: the first element of the body is the call, its children the parameters.</summary>
        public static SoapCall Read(byte[] body)
        {
            var doc = new XmlDocument();
            try { doc.LoadXml(new UTF8Encoding(false).GetString(body).TrimStart('\uFEFF')); }
            catch (XmlException e) { throw new SoapFaultException(FaultClient, "The request is not well-formed XML: " + e.Message); }
            XmlElement envelope = doc.DocumentElement;
            if (envelope == null || envelope.LocalName != "Envelope")
                throw new SoapFaultException(FaultClient, "The request is not a SOAP envelope.");
            if (envelope.NamespaceURI != NsEnvelope)
                throw new SoapFaultException(FaultVersionMismatch, "Envelope element must be associated with the '" + NsEnvelope + "' namespace.");
            XmlElement bodyElement = FirstElement(envelope, "Body", NsEnvelope);
            XmlElement method = bodyElement == null ? null : FirstElement(bodyElement, null, null);
            if (method == null)
                throw new SoapFaultException(FaultClient, "The SOAP body holds no call.");
            var call = new SoapCall { Method = method.LocalName, Namespace = method.NamespaceURI };
            foreach (XmlNode child in method.ChildNodes)
                if (child is XmlElement parameter)
                    call.Params[parameter.LocalName] = ReadValue(parameter);
            return call;
        }

        private static XmlElement FirstElement(XmlElement parent, string localName, string ns)
        {
            foreach (XmlNode child in parent.ChildNodes)
                if (child is XmlElement e && (localName == null || (e.LocalName == localName && e.NamespaceURI == ns)))
                    return e;
            return null;
        }

        /// <summary>The value of a typed element: xsd scalars, dates, sof:url, sof:file and arrays of Parameter.</summary>
        public static object ReadValue(XmlElement element)
        {
            string isNull = element.GetAttribute("null", NsXsi);
            if (isNull == "true" || isNull == "1") return null;
            string type = element.GetAttribute("type", NsXsi);
            string local = type.Contains(':') ? type.Substring(type.IndexOf(':') + 1) : type;
            string text = element.InnerText;
            switch (local.ToLowerInvariant())
            {
                case "":
                case "string":
                case "anyuri":
                case "url": return text;
                case "boolean": return text.Trim() == "1" || text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                case "int":
                case "short":
                case "byte":
                case "long":
                case "unsignedshort":
                case "unsignedbyte": return long.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "float":
                case "double": return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "datetime":
                case "date":
                case "time": return ParseDate(text.Trim());
                case "file": return new FileReference { Id = text.Trim(), Name = element.GetAttribute("name") };
                case "array":
                    var list = new List<KeyValuePair<string, object>>();
                    foreach (XmlNode item in element.ChildNodes)
                    {
                        if (!(item is XmlElement parameter)) continue;
                        XmlElement name = FirstElement(parameter, "Name", "");
                        XmlElement value = FirstElement(parameter, "Value", "");
                        if (name == null)
                            throw new SoapFaultException(FaultClient, "A parameter of " + element.LocalName + " has no Name.");
                        list.Add(new KeyValuePair<string, object>(name.InnerText, value == null ? null : ReadValue(value)));
                    }
                    return list;
                default:
                    throw new SoapFaultException(FaultClient, "Unknown type '" + type + "' of " + element.LocalName + ".");
            }
        }

        private static DateTime ParseDate(string text)
        {
            string[] formats = { "yyyy-MM-dd'T'HH:mm:ss.FFFK", "yyyy-MM-dd'T'HH:mm:ssK", "yyyy-MM-dd", "HH:mm:ss.FFFK", "HH:mm:ssK" };
            if (DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal, out DateTime d))
                return d.ToLocalTime();
            throw new SoapFaultException(FaultClient, "'" + text + "' is not an ISO 8601 date or time.");
        }

        /// <summary>&lt;STES:{method}Response&gt; holding the result as a typed &lt;Result&gt;.</summary>
        public static string Response(string method, object result)
            => Envelope(w =>
            {
                w.WriteStartElement("STES", method + "Response", NsEmbeddedScripts);
                WriteValue(w, "Result", result);
                w.WriteEndElement();
            });

        /// <summary>&lt;STES:{method}Response&gt; holding the text alone, as the upload answers.</summary>
        public static string TextResponse(string method, string text)
            => Envelope(w =>
            {
                w.WriteStartElement("STES", method + "Response", NsEmbeddedScripts);
                w.WriteString(text);
                w.WriteEndElement();
            });

        /// <summary>A value as an element typed with xsi:type; lists and maps become ixf:xml with one child per item.</summary>
        public static void WriteValue(XmlWriter w, string name, object value)
        {
            w.WriteStartElement(name);
            switch (value)
            {
                case null:
                    w.WriteAttributeString("xsi", "null", NsXsi, "1");
                    break;
                case string s:
                    Typed(w, "xsd:string", s);
                    break;
                case bool b:
                    Typed(w, "xsd:boolean", b ? "true" : "false");
                    break;
                case double d when d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue:
                    Typed(w, "xsd:int", ((int)d).ToString(CultureInfo.InvariantCulture));
                    break;
                case double d:
                    Typed(w, "xsd:double", double.IsNaN(d) ? "NaN" : double.IsPositiveInfinity(d) ? "Infinity" : double.IsNegativeInfinity(d) ? "-Infinity" : d.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case int or long or short:
                    Typed(w, "xsd:int", Convert.ToString(value, CultureInfo.InvariantCulture));
                    break;
                case DateTime t:
                    Typed(w, "xsd:dateTime", t.ToLocalTime().ToString(DateTimeFormat, CultureInfo.InvariantCulture));
                    break;
                case SmRecordList list:
                    w.WriteAttributeString("xsi", "type", NsXsi, "sof:recordlist");
                    list.Write(w);
                    break;
                case IDictionary<string, object> map:
                    w.WriteAttributeString("xsi", "type", NsXsi, "ixf:xml");
                    foreach (var entry in map) WriteValue(w, XmlConvert.EncodeLocalName(entry.Key), entry.Value);
                    break;
                case System.Collections.IEnumerable items:
                    w.WriteAttributeString("xsi", "type", NsXsi, "ixf:xml");
                    foreach (object item in items) WriteValue(w, "item", item);
                    break;
                default:
                    Typed(w, "xsd:string", Convert.ToString(value, CultureInfo.InvariantCulture));
                    break;
            }
            w.WriteEndElement();
        }

        private static void Typed(XmlWriter w, string type, string text)
        {
            w.WriteAttributeString("xsi", "type", NsXsi, type);
            w.WriteString(text);
        }

        /// <summary>One line of XML: the SOAP envelope and body around what content writes.</summary>
        public static string Envelope(Action<XmlWriter> content)
        {
            var sb = new StringBuilder();
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false, NewLineHandling = NewLineHandling.Entitize };
            using (var w = XmlWriter.Create(sb, settings))
            {
                w.WriteStartElement("SOAP-ENV", "Envelope", NsEnvelope);
                w.WriteAttributeString("xmlns", "SOAP-ENC", null, NsEncoding);
                w.WriteAttributeString("xmlns", "xsi", null, NsXsi);
                w.WriteAttributeString("xmlns", "xsd", null, NsXsd);
                w.WriteAttributeString("xmlns", "sof", null, NsSof);
                w.WriteAttributeString("xmlns", "ixf", null, NsIxf);
                w.WriteAttributeString("SOAP-ENV", "encodingStyle", NsEnvelope, NsEncoding);
                w.WriteStartElement("SOAP-ENV", "Body", NsEnvelope);
                content(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }
    }

    /// <summary>A failure the server answers with a SOAP fault.</summary>
    public sealed class SoapFaultException : Exception
    {
        public string Code { get; }
        public string Detail { get; }
        public SoapFaultException(string code, string message, string detail = null) : base(message) { Code = code; Detail = detail; }
    }
}
