/*
 * Defines the base class for readers of XML Schema documents. It has a word table indexed by
 * token, and a lookup table built once from it at type initialisation that maps each word to its
 * token followed by the tokens of its allowed parents. Every parsing event is an empty virtual
 * method and namespace awareness is off, so a subclass overrides only the events it handles. A
 * subclass must supply the schema's name and location. Streaming writes and reads nothing unless
 * overridden.
 */
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.binarystream;

namespace com.quavanex.catjsystem.catjsyxmlparser
{
    /// <summary>
    /// Base of the readers of XML Schema documents: the XSD vocabulary, each word's token and the
    /// tokens of the elements it may be a child of, and the parsing events as overridable members.
    /// </summary>
    [JavaInterfaces("2;com/quavanex/catjsystem/catjsyxmlparser/ISaxParser;com/quavanex/catjsystem/binarystream/Streamable;")]
    public abstract class Schema : ISaxParser, Streamable
    {
        // the XSD elements by token; 0 stands for any content of appinfo and documentation,
        // 43 to 45 are the children of the appinfo that a replica writes
        public static readonly string[] SCHEMAWORDS = {
            "", "all", "annotation", "any", "anyAttribute", "appinfo", "attribute",
            "attributeGroup", "choice", "complexContent", "complexType", "documentation",
            "element", "enumeration", "extension", "field", "fractionDigits", "group", "import",
            "include", "key", "keyref", "length", "list", "maxExclusive", "maxInclusive",
            "maxLength", "minExclusive", "minInclusive", "minLength", "notation", "pattern",
            "redefine", "restriction", "schema", "selector", "sequence", "simpleContent",
            "simpleType", "totalDigits", "union", "unique", "whiteSpace", "genApp", "version",
            "genDate" };

        // word -> { its token, the tokens of its possible parents... }
        public static readonly java.util.Hashtable schemaTree = buildSchemaTree();

        /// <summary>
        /// Each row of parents belongs to the word at the same index of SCHEMAWORDS, so a word
        /// added there needs a row here in the same place. Otherwise parents[token] throws while
        /// the type is initialised, and schemaTree is never set. For example, "attribute" is token
        /// 6 with parents {34, 10, 33, 14, 7}, which gives the entry {6, 34, 10, 33, 14, 7}:
        /// schema, complexType, restriction, extension and attributeGroup.
        /// </summary>
        private static java.util.Hashtable buildSchemaTree()
        {
            // parents that may hold an annotation
            int[] annotated = { 1, 3, 4, 6, 7, 8, 9, 10, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21,
                                22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 33, 34, 35, 36, 37, 38,
                                39, 40, 41, 42 };
            // Only restriction (33) may hold a facet. All facet words share this one array here,
            // but each tree entry gets its own copy below.
            int[] facet = { 33 };
            // The null at index 0 is never read, because the loop starts at token 1. Calling
            // .Length on it would throw.
            int[][] parents = {
                null,
                new int[] { 10, 17, 33, 14 },                 // all
                annotated,                                    // annotation
                new int[] { 8, 36 },                          // any
                new int[] { 10, 33, 14, 7 },                  // anyAttribute
                new int[] { 2 },                              // appinfo
                new int[] { 34, 10, 33, 14, 7 },              // attribute
                new int[] { 34, 10, 33, 14, 32, 7 },          // attributeGroup
                new int[] { 10, 17, 8, 36, 33, 14 },          // choice
                new int[] { 10 },                             // complexContent
                new int[] { 34, 12, 32 },                     // complexType
                new int[] { 2 },                              // documentation
                new int[] { 34, 8, 36, 1 },                   // element
                facet,                                        // enumeration
                new int[] { 9, 37 },                          // extension
                new int[] { 20, 21, 41 },                     // field
                facet,                                        // fractionDigits
                new int[] { 34, 8, 36, 10, 33, 14, 32 },      // group
                new int[] { 34 },                             // import
                new int[] { 34 },                             // include
                new int[] { 12 },                             // key
                new int[] { 12 },                             // keyref
                facet, new int[] { 38 }, facet, facet,        // length, list, maxExclusive, maxInclusive
                facet, facet, facet, facet,                   // maxLength, minExclusive, minInclusive, minLength
                new int[] { 34 },                             // notation
                facet,                                        // pattern
                new int[] { 34 },                             // redefine
                new int[] { 38, 37, 9 },                      // restriction
                new int[0],                                   // schema
                new int[] { 20, 21, 41 },                     // selector
                new int[] { 10, 17, 8, 36, 33, 14 },          // sequence
                new int[] { 10 },                             // simpleContent
                new int[] { 34, 6, 12, 33, 23, 40, 32 },      // simpleType
                facet,                                        // totalDigits
                new int[] { 38 },                             // union
                new int[] { 12 },                             // unique
                facet,                                        // whiteSpace
                new int[] { 5 }, new int[] { 5 }, new int[] { 5 } }; // genApp, version, genDate
            java.util.Hashtable tree = new java.util.Hashtable();
            // Token 0 is left out, so its word never becomes a key of the tree.
            for (int token = 1; token < SCHEMAWORDS.Length; token++)
            {
                // The first slot holds the token and the rest hold the parent tokens. For schema
                // (34), the parents array is empty, so its entry is just {34}: an element with no
                // allowed parent.
                int[] entry = new int[parents[token].Length + 1];
                entry[0] = token;
                // The entry gets a copy of the parents, so changing an entry does not change the
                // shared facet or annotated arrays.
                System.Array.Copy(parents[token], 0, entry, 1, parents[token].Length);
                tree.put(SCHEMAWORDS[token], entry);
            }
            return tree;
        }

        /// <summary>
        /// Used with setName by subclasses to keep the schema's name.
        /// </summary>
        public abstract string getName();

        public abstract void setName(string name);

        public abstract string getSchemaLocation();

        /// <summary>
        /// The event methods from here on do nothing by default. A subclass that is passed to a
        /// parser overrides the ones it needs and may throw ParserException to stop reading.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void startDocument()
        {
        }

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void endDocument()
        {
        }

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void startPrefixMapping(string prefix, string uri)
        {
        }

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void endPrefixMapping(string prefix)
        {
        }

        /// <summary>
        /// Elements arrive here with their qName. The uri and localName are filled only when the
        /// parser honours isNamespaceAware.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void startElement(string uri, string localName, string qName, ParserAttributes attributes)
        {
        }

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void endElement(string uri, string localName, string qName)
        {
        }

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void characters(char[] ch, int start, int length)
        {
        }

        /// <summary>
        /// Returns false unless a subclass overrides it.
        /// </summary>
        public virtual bool isNamespaceAware()
        {
            return false;
        }

        // an xs:include (or import) of another schema document met while reading this one
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        public virtual void processXsdInclude(string location)
        {
        }

        /// <summary>
        /// Writes no base-class state. A subclass that overrides this must read its fields back in
        /// readObject in the same order it writes them.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(ObjectOutputStream stream)
        {
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void readObject(ObjectInputStream stream)
        {
        }
    }
}
