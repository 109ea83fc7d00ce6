using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
    /// <summary>
    /// A type of the web service model, named by its schema name. Extensions carry what a
    /// backend needs of it, e.g. "java.type" the Java type it maps to.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IType
    {
        public const System.String XSD_NS = "http://www.w3.org/2001/XMLSchema";
        public static readonly QName BOOLEAN_QNAME = new QName(XSD_NS, "boolean");
        public static readonly QName BYTE_QNAME = new QName(XSD_NS, "byte");
        public static readonly QName SHORT_QNAME = new QName(XSD_NS, "short");
        public static readonly QName INT_QNAME = new QName(XSD_NS, "int");
        public static readonly QName LONG_QNAME = new QName(XSD_NS, "long");
        public static readonly QName FLOAT_QNAME = new QName(XSD_NS, "float");
        public static readonly QName DOUBLE_QNAME = new QName(XSD_NS, "double");
        public static readonly QName STRING_QNAME = new QName(XSD_NS, "string");
        public static readonly QName DATETYPE_QNAME = new QName(XSD_NS, "dateTime");

        QName getName();

        void addExtension(System.String iKey, System.Object iExtension);

        System.Object getExtension(System.String iKey);
    }
}
