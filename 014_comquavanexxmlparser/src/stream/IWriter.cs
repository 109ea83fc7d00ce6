/*
 * Declares a writer that builds an XML document one construct per call: document start and end,
 * element starts and ends, attributes, text, CDATA, comments, processing instructions, a document
 * type, entity and character references, and raw markup. Every method is declared, for Java
 * callers, to throw NotWellFormedException or IOException, so an implementation can refuse a call
 * that would break well-formedness as well as report output failure. writeEndElement names no
 * element, so which one it closes depends on state the implementation keeps from earlier
 * writeStartElement calls.
 */
using com.ms.vjsharp.cor;  

namespace com.quavanex.xmlparser.stream
{
	[JavaInterface()]
	public interface IWriter
	{
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeStartDocument(bool standalone);
		/// <summary>
		/// The three overloads add, in turn, a namespace URI and then a prefix to the local name.
		/// </summary>
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeStartElement(string localName);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeStartElement(string localName, string uri);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeStartElement(string localName, string uri, string prefix);
		/// <summary>
		/// Overloads follow the same pattern as writeStartElement, with the value second.
		/// </summary>
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeAttribute(string localName, string value);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeAttribute(string localName, string value, string uri);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeAttribute(string localName, string value, string uri, string prefix);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeProcessingInstruction(string target, string data);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeComment(string comment);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeDocumentType(string name, string publicId, string systemId, string internalSubset);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeCData(string characters);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeCharacters(string characters);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeEntityReference(string entityName);
		/// <summary>
		/// Takes an int rather than a char, so the value is not bounded by the 16-bit char range.
		/// </summary>
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeCharacterEntity(int value);
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeEndDocument();
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeEndElement();
		/// <summary>
		/// Takes a whole fragment of markup in one string rather than a single construct.
		/// </summary>
		[JavaThrownExceptions("2;com/quavanex/xmlparser/stream/NotWellFormedException;java/io/IOException;")]
		void  writeRawXml(string xml);
	}
}
