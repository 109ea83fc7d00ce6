// Replacement of the Visual J# runtime: javax.xml.namespace.QName.
namespace javax.xml.@namespace
{
    public class QName
    {
        private readonly string namespaceURI, localPart, prefix;
        public QName(string localPart) : this("", localPart, "") { }
        public QName(string namespaceURI, string localPart) : this(namespaceURI, localPart, "") { }
        public QName(string namespaceURI, string localPart, string prefix)
        {
            if (localPart == null) throw new java.lang.IllegalArgumentException("local part cannot be \"null\" when creating a QName");
            // A null prefix becomes "" here, whereas javax.xml.namespace.QName throws
            // IllegalArgumentException for a null prefix.
            this.namespaceURI = namespaceURI ?? ""; this.localPart = localPart; this.prefix = prefix ?? "";
        }
        public virtual string getNamespaceURI() => namespaceURI;
        public virtual string getLocalPart() => localPart;
        public virtual string getPrefix() => prefix;
        public override bool Equals(object o) => o is QName q && q.namespaceURI == namespaceURI && q.localPart == localPart;
        public override int GetHashCode() => namespaceURI.GetHashCode() ^ localPart.GetHashCode();
        public override string ToString() => namespaceURI.Length == 0 ? localPart : "{" + namespaceURI + "}" + localPart;
        public static QName valueOf(string s)
        {
            if (s == null) throw new java.lang.IllegalArgumentException("cannot create QName from \"null\" or \"\" String");
            if (s.Length == 0 || s[0] != '{') return new QName(s);
            int end = s.IndexOf('}');
            if (end < 0) throw new java.lang.IllegalArgumentException("cannot create QName from \"" + s + "\", missing closing \"}\"");
            // A string such as "{}x" gives local part x with no namespace here;
            // javax.xml.namespace.QName.valueOf rejects the empty braces with
            // IllegalArgumentException.
            return new QName(s.Substring(1, end - 1), s.Substring(end + 1));
        }
    }
}
