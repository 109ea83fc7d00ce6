namespace com.quavanex.xmlparser.xmlutils
{
    public partial class XMLValidatingReader
    {
        public partial class XMLEntityResolver
        {
            /// <summary>
            /// Opens the named file, taken from the current directory, as the entity's input. A
            /// file that is not there raises FileNotFoundException, which ends the parse.
            /// </summary>
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
            public virtual org.xml.sax.InputSource readDocument(string fileName)
            {
                return new org.xml.sax.InputSource(new java.io.FileInputStream(fileName));
            }
        }
    }
}
