using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
    /// <summary>
    /// An array of an element type. The arrays of the built-in types are named in the catjwsitype
    /// namespace, but for bytes, which are xsd:base64Binary.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IArrayType : IType
    {
        public const System.String CATJWSITYPE_NS = "urn:com:quavanex:catjwsinfra:catjwsitype";
        public static readonly QName BOOLEANARRAY_QNAME = new QName(CATJWSITYPE_NS, "BooleanArray");
        public static readonly QName BYTEARRAY_QNAME = new QName(IType.XSD_NS, "base64Binary");
        public static readonly QName SHORTARRAY_QNAME = new QName(CATJWSITYPE_NS, "ShortArray");
        public static readonly QName INTARRAY_QNAME = new QName(CATJWSITYPE_NS, "IntArray");
        public static readonly QName LONGARRAY_QNAME = new QName(CATJWSITYPE_NS, "LongArray");
        public static readonly QName FLOATARRAY_QNAME = new QName(CATJWSITYPE_NS, "FloatArray");
        public static readonly QName DOUBLEARRAY_QNAME = new QName(CATJWSITYPE_NS, "DoubleArray");
        public static readonly QName STRINGARRAY_QNAME = new QName(CATJWSITYPE_NS, "StringArray");
        public static readonly QName DATETIMEARRAY_QNAME = new QName(CATJWSITYPE_NS, "DateTimeArray");

        IType getElementType();
    }
}
