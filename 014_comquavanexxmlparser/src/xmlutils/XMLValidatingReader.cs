/*
 * Builds an XMLReader that validates and reports problems on standard output. The constructor
 * installs a ParserErrorHandler, which prints each warning, error and fatal error with its line
 * and column and throws nothing. It also installs an XMLEntityResolver that supplies a local
 * workshop.dtd and leaves other entities to the parser, then switches validation on.
 */
namespace com.quavanex.xmlparser.xmlutils
{
    public partial class XMLValidatingReader : XMLReader
    {
        public XMLValidatingReader()
        {
            // Handler and resolver are installed before setValidation. Both go through XMLReader's
            // setters, which keep a copy and forward it to _parser if one exists.
            org.xml.sax.ErrorHandler eh = new ParserErrorHandler(this);
            XMLEntityResolver er = new XMLEntityResolver(this);
            base.setErrorHandler( eh );
            base.setEntityResolver( er );
            // Depending on _parserType, this either sets the validation feature on _parser or only
            // records the flag in _validation.
            setValidation( true );
        }

        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(0x20), com.ms.vjsharp.cor.JavaInterfaces("1;org/xml/sax/ErrorHandler;")]
        public class ParserErrorHandler : org.xml.sax.ErrorHandler
        {
            private XMLValidatingReader outer;

            public ParserErrorHandler(XMLValidatingReader paramOuterClass)
            {
                this.outer = paramOuterClass;
                com.ms.vjsharp.lang.ObjectImpl.getClass(paramOuterClass);
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;org/xml/sax/SAXException;")]
            public virtual void error(org.xml.sax.SAXParseException exception)
            {
                // Reported to standard output only. Since nothing is thrown, the parser carries on
                // after a validation error.
                java.lang.System.@out.println(new java.lang.StringBuffer().append("Received a parsing error: ").append(exception.ToString()).ToString());
                // Prints, for example, Line: 12 Column: 5. The nested StringBuffers only build
                // that one line.
                java.lang.System.@out.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Line: ").append(exception.getLineNumber()).ToString()).append(" Column: ").ToString()).append(exception.getColumnNumber()).ToString());
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;org/xml/sax/SAXException;")]
            public virtual void warning(org.xml.sax.SAXParseException exception)
            {
                java.lang.System.@out.println(new java.lang.StringBuffer().append("Received a warning: ").append(exception.ToString()).ToString());
                java.lang.System.@out.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Line: ").append(exception.getLineNumber()).ToString()).append(" Column: ").ToString()).append(exception.getColumnNumber()).ToString());
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;org/xml/sax/SAXException;")]
            public virtual void fatalError(org.xml.sax.SAXParseException exception)
            {
                // Also only printed here. XMLReaderWithFatalError calls this and then rethrows to
                // stop the parse.
                java.lang.System.@out.println(new java.lang.StringBuffer().append("Received a fatal error: ").append(exception.ToString()).ToString());
                java.lang.System.@out.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Line: ").append(exception.getLineNumber()).ToString()).append(" Column: ").ToString()).append(exception.getColumnNumber()).ToString());
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(0x408004)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(0x20), com.ms.vjsharp.cor.JavaInterfaces("1;org/xml/sax/EntityResolver;")]
        public partial class XMLEntityResolver : org.xml.sax.EntityResolver
        {
            private XMLValidatingReader outer;

            public virtual org.xml.sax.InputSource resolveEntity(string publicID, string systemID)
            {
                // A suffix match, so any system ID ending in workshop.dtd, such as
                // dtd/workshop.dtd, is served from the local file whatever its directory.
                if (com.ms.vjsharp.lang.StringImpl.endsWith(systemID, "workshop.dtd"))
                {
                    java.lang.System.@out.println("Reading DTD from file workshop.dtd");
                    // readDocument supplies the InputSource that is used in place of the
                    // referenced DTD.
                    return this.readDocument("workshop.dtd");
                }
                // Returning null tells the SAX parser to resolve the entity itself from its system
                // ID.
                return null;
            }

            [com.ms.vjsharp.cor.JavaFlags(0)]
            public XMLEntityResolver(XMLValidatingReader paramOuterClass)
            {
                this.outer = paramOuterClass;
                com.ms.vjsharp.lang.ObjectImpl.getClass(paramOuterClass);
            }

            [com.ms.vjsharp.cor.JavaFlags(0x408004), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
