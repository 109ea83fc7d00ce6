using System.Text;
using System.Xml;

namespace com.quavanex.catjsystem.catjsyxmlparser
{
    /// <summary>Names and values as they are written in XML.</summary>
    public class Util
    {
        private Util()
        {
        }

        // a name as an XML local name: characters not allowed there are written _xHHHH_
        public static string encodeName(string name)
        {
            return XmlConvert.EncodeLocalName(name);
        }

        // the name that encodeName wrote
        public static string decodeName(string name)
        {
            return XmlConvert.DecodeName(name);
        }

        // an attribute value with its quotes, special characters as references
        public static string encodeAttributeValue(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in value)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    case '\n': sb.Append("&#10;"); break;
                    case '\r': sb.Append("&#13;"); break;
                    case '\t': sb.Append("&#9;"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.Append('"').ToString();
        }

        // base64 text of bytes
        public static string base64(sbyte[] bytes)
        {
            return System.Convert.ToBase64String((byte[]) (System.Array) bytes);
        }

        // bytes of base64 text
        public static sbyte[] base64(string text)
        {
            return (sbyte[]) (System.Array) System.Convert.FromBase64String(text);
        }
    }
}
