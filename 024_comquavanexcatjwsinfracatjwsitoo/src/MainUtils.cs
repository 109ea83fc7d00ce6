/*
 * Turns schema names into Java class names. xsdToJava cuts a namespace URI into package pieces
 * with split and passes each piece, and then the local part, through toIdentifier. A URI with
 * "://" gives its host labels in reverse and then its path segments. Any other URI gives its
 * colon-separated pieces. Package pieces are lower-cased; the local part keeps its case.
 */
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl
{
    public class MainUtils
    {
        /// <summary>
        /// The non-empty pieces of the text between the separators, in order; none for null.
        /// </summary>
        public static java.util.List split(System.String iText, System.String iSeparator)
        {
            java.util.List pieces = new java.util.ArrayList();
            if (iText != null)
            {
                // StringTokenizer treats each character of the separator as a delimiter and skips
                // empty tokens, so "a//b" split on "/" gives a and b.
                java.util.StringTokenizer st = new java.util.StringTokenizer(iText, iSeparator);
                while (st.hasMoreTokens())
                    pieces.add(st.nextToken());
            }
            return pieces;
        }

        /// <summary>
        /// The Java class name of a schema name, its package made from the namespace URI:
        /// "http://www.example.com/a/b.wsdl" gives "com.example.a.b", "urn:com:example:a" gives
        /// "com.example.a"; an empty namespace gives no package.
        /// </summary>
        public static System.String xsdToJava(QName iQName)
        {
            System.String uri = iQName.getNamespaceURI();
            java.util.List parts = new java.util.ArrayList();
            int schemeEnd = uri.IndexOf("://");
            if (schemeEnd >= 0)
            {
                System.String rest = uri.Substring(schemeEnd + 3);
                int slash = rest.IndexOf('/');
                System.String host = (slash >= 0) ? rest.Substring(0, slash) : rest;
                int port = host.IndexOf(':');
                if (port >= 0)
                    host = host.Substring(0, port);
                java.util.List hostParts = split(host, ".");
                for (int i = hostParts.size() - 1; i >= 0; i--)
                    if (i > 0 || !"www".Equals(hostParts.get(i)))
                        parts.add(hostParts.get(i));
                if (slash >= 0)
                {
                    java.util.List pathParts = split(rest.Substring(slash), "/");
                    for (int i = 0; i < pathParts.size(); i++)
                    {
                        System.String part = (System.String)pathParts.get(i);
                        int dot = part.LastIndexOf('.');
                        // Only the last segment loses its extension, and only when the dot is not
                        // its first character: "b.wsdl" becomes "b" but ".x" stays.
                        if (i == pathParts.size() - 1 && dot > 0)
                            part = part.Substring(0, dot);
                        parts.add(part);
                    }
                }
            }
            else
            {
                java.util.List uriParts = split(uri, ":");
                // A leading "urn" piece is dropped only when other pieces follow it.
                for (int i = (uriParts.size() > 1 && "urn".Equals(uriParts.get(0))) ? 1 : 0; i < uriParts.size(); i++)
                    parts.add(uriParts.get(i));
            }
            java.lang.StringBuffer name = new java.lang.StringBuffer();
            for (int i = 0; i < parts.size(); i++)
                name.append(toIdentifier(((System.String)parts.get(i)).ToLowerInvariant())).append(".");
            return name.append(toIdentifier(iQName.getLocalPart())).ToString();
        }

        private static System.String toIdentifier(System.String iText)
        {
            System.Text.StringBuilder id = new System.Text.StringBuilder();
            foreach (char c in iText)
                id.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            // An empty result or a leading digit gets an underscore in front: "1-a" gives "_1_a"
            // and "" gives "_".
            if (id.Length == 0 || char.IsDigit(id[0]))
                id.Insert(0, '_');
            return id.ToString();
        }
    }
}
