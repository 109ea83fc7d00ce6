/*
 * Gives out one shared XMLServices through getInstance and creates empty Xerces DOM documents for
 * callers.
 */
namespace com.quavanex.xmlparser.xmlutils
{
    public class XMLServices
    {
        /// <summary>
        /// Filled on the first getInstance call and reused afterwards. The public constructor still
        /// allows other instances to be made.
        /// </summary>
        private static XMLServices instance;

        public XMLServices()
        {
        }

         public static XMLServices getInstance()
        {
            if (instance == null)
            {
                instance = new XMLServices();
            }
            return instance;
        }

        public virtual org.w3c.dom.Document createDocumentImpl()
        {
            // Each call builds a new, empty DocumentImpl; nothing is cached.
            return new org.apache.xerces.dom.DocumentImpl();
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
