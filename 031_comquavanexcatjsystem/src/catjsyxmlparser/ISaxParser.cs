using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyxmlparser
{
    /// <summary>
    /// The receiver of a document's parsing events: the start and end of the document, of each
    /// element and of each namespace mapping, and the text between the tags.
    /// </summary>
    [JavaInterface]
    public interface ISaxParser
    {
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        void startDocument();

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        void endDocument();

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        void startPrefixMapping(string prefix, string uri);

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        void endPrefixMapping(string prefix);

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        void startElement(string uri, string localName, string qName, ParserAttributes attributes);

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        void endElement(string uri, string localName, string qName);

        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyxmlparser/ParserException;")]
        void characters(char[] ch, int start, int length);

        // true: elements and attributes come with their namespace uri and local name
        bool isNamespaceAware();
    }
}
