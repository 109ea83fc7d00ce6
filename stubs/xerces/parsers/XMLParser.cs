// Replacement of the Xerces parser, which can't be had: the base of its parsers, reading an InputSource through System.Xml.
using Sys = global::System;
using G = global::System.Collections.Generic;
using X = global::System.Xml;
using org.xml.sax;

namespace org.apache.xerces.parsers
{
    /// <summary>
    /// Holds the features and handlers of a parser and runs a parse: System.Xml reads the input
    /// (DTD included, validating against it when asked) and each node goes to the subclass;
    /// warnings, errors and fatal errors go to the ErrorHandler as SAXParseException.
    /// </summary>
    public abstract class XMLParser
    {
        internal const string VALIDATION = "http://xml.org/sax/features/validation";
        internal const string NAMESPACES = "http://xml.org/sax/features/namespaces";
        internal const string EXTERNAL_GENERAL_ENTITIES = "http://xml.org/sax/features/external-general-entities";
        internal const string EXTERNAL_PARAMETER_ENTITIES = "http://xml.org/sax/features/external-parameter-entities";
        internal const string CONTINUE_AFTER_FATAL_ERROR = "http://apache.org/xml/features/continue-after-fatal-error";
        /// <summary>Accepted and kept: System.Xml takes the encoding names it knows, Java's or IANA's.</summary>
        internal const string ALLOW_JAVA_ENCODINGS = "http://apache.org/xml/features/allow-java-encodings";

        private readonly G.Dictionary<string, bool> features = new G.Dictionary<string, bool>
        {
            [VALIDATION] = false, [NAMESPACES] = true, [EXTERNAL_GENERAL_ENTITIES] = true,
            [EXTERNAL_PARAMETER_ENTITIES] = true, [CONTINUE_AFTER_FATAL_ERROR] = false, [ALLOW_JAVA_ENCODINGS] = false
        };
        private ErrorHandler errorHandler;
        private EntityResolver entityResolver;
        /// <summary>The input being read, for the locator.</summary>
        internal X.XmlReader reader;
        internal string systemId, publicId;

        internal XMLParser() { }

        /// <summary>A subclass adds the features it knows beyond the common ones.</summary>
        internal void addFeature(string featureId, bool state) => features[featureId] = state;

        internal void setFeature0(string featureId, bool state)
        {
            if (featureId == null || !features.ContainsKey(featureId)) throw new SAXNotRecognizedException(featureId);
            features[featureId] = state;
        }

        internal bool getFeature0(string featureId)
        {
            if (featureId == null || !features.TryGetValue(featureId, out bool state)) throw new SAXNotRecognizedException(featureId);
            return state;
        }

        public virtual void setErrorHandler(ErrorHandler handler) => errorHandler = handler;
        public virtual ErrorHandler getErrorHandler() => errorHandler;
        public virtual void setEntityResolver(EntityResolver resolver) => entityResolver = resolver;
        public virtual EntityResolver getEntityResolver() => entityResolver;

        internal abstract void startDocument();
        internal abstract void node(X.XmlReader r);
        internal abstract void endDocument();

        /// <summary>
        /// Reads the whole input. After a fatal error the parse ends: it throws the
        /// SAXParseException, unless continue-after-fatal-error is on and an ErrorHandler took it,
        /// where it returns with the document unfinished (System.Xml can't read past the error).
        /// </summary>
        internal void parseInput(InputSource input)
        {
            systemId = absolute(input.getSystemId());
            publicId = input.getPublicId();
            var settings = new X.XmlReaderSettings
            {
                DtdProcessing = X.DtdProcessing.Parse,
                ValidationType = features[VALIDATION] ? X.ValidationType.DTD : X.ValidationType.None,
                XmlResolver = features[EXTERNAL_GENERAL_ENTITIES] || features[EXTERNAL_PARAMETER_ENTITIES] ? new Resolver(this) : null,
                CloseInput = true
            };
            settings.ValidationEventHandler += (sender, e) =>
                report(e.Severity == X.Schema.XmlSeverityType.Warning ? 0 : 1, e.Message, e.Exception?.SourceUri, e.Exception?.LineNumber ?? -1, e.Exception?.LinePosition ?? -1);
            try
            {
                reader = open(input, settings);
                startDocument();
                bool grammar = false;
                while (reader.Read())
                {
                    if (reader.NodeType == X.XmlNodeType.DocumentType) grammar = true;
                    // A document is only valid against a DTD it declares.
                    if (reader.NodeType == X.XmlNodeType.Element && reader.Depth == 0 && !grammar && features[VALIDATION])
                        report(1, "Document is invalid: no grammar found.", null, line, column);
                    node(reader);
                }
                endDocument();
            }
            catch (X.XmlException e)
            {
                // What the entity resolver threw, or a DTD or entity file that is not there.
                if (e.InnerException is java.lang.Throwable thrown) throw thrown;
                if (e.InnerException is Sys.IO.FileNotFoundException || e.InnerException is Sys.IO.DirectoryNotFoundException)
                    throw new java.io.FileNotFoundException(e.InnerException.Message);
                if (e.InnerException is Sys.IO.IOException) throw new java.io.IOException(e.InnerException.Message);
                report(2, e.Message, e.SourceUri, e.LineNumber, e.LinePosition);
            }
            catch (Sys.IO.FileNotFoundException e) { throw new java.io.FileNotFoundException(e.Message); }
            catch (Sys.IO.DirectoryNotFoundException e) { throw new java.io.FileNotFoundException(e.Message); }
            catch (Sys.IO.IOException e) { throw new java.io.IOException(e.Message); }
            finally
            {
                reader?.Dispose();
                reader = null;
            }
        }

        internal int line => reader is X.IXmlLineInfo info && info.HasLineInfo() ? info.LineNumber : -1;
        internal int column => reader is X.IXmlLineInfo info && info.HasLineInfo() ? info.LinePosition : -1;

        /// <summary>0 warning, 1 error, 2 fatal error; with no ErrorHandler the first two are printed, as Xerces does.</summary>
        private void report(int severity, string message, string source, int lineNumber, int columnNumber)
        {
            var e = new SAXParseException(message, publicId, string.IsNullOrEmpty(source) ? systemId : source, lineNumber, columnNumber);
            if (severity == 2)
            {
                errorHandler?.fatalError(e);
                if (errorHandler == null || !features[CONTINUE_AFTER_FATAL_ERROR]) throw e;
            }
            else if (errorHandler == null)
                java.lang.System.err.println((severity == 0 ? "[Warning] " : "[Error] ") + e.getSystemId() + ":" + lineNumber + ":" + columnNumber + ": " + message);
            else if (severity == 0)
                errorHandler.warning(e);
            else
                errorHandler.error(e);
        }

        /// <summary>A system id as an absolute URI: a relative one is taken from the current directory.</summary>
        private static string absolute(string id) => id == null ? null : new X.XmlUrlResolver().ResolveUri(null, id).AbsoluteUri;

        private static X.XmlReader open(InputSource input, X.XmlReaderSettings settings)
        {
            string baseUri = absolute(input.getSystemId()) ?? "";
            if (input.getCharacterStream() != null)
                return X.XmlReader.Create(input.getCharacterStream().ToTextReader(), settings, baseUri);
            Sys.IO.Stream stream = input.getByteStream()?.ToStream();
            if (stream == null && input.getSystemId() != null)
                stream = (Sys.IO.Stream)new X.XmlUrlResolver().GetEntity(new Sys.Uri(baseUri), null, typeof(Sys.IO.Stream));
            if (stream == null)
                throw new java.io.IOException("The input source holds neither a stream nor a system id.");
            if (input.getEncoding() != null)
                return X.XmlReader.Create(new Sys.IO.StreamReader(stream, java.io.Charsets.get(input.getEncoding())), settings, baseUri);
            return X.XmlReader.Create(stream, settings, baseUri);
        }

        /// <summary>The input of an entity as System.Xml reads it.</summary>
        private static Sys.IO.Stream stream(InputSource source)
        {
            if (source.getByteStream() != null) return source.getByteStream().ToStream();
            if (source.getCharacterStream() != null)
                return new Sys.IO.MemoryStream(Sys.Text.Encoding.UTF8.GetBytes(source.getCharacterStream().ToTextReader().ReadToEnd()));
            return (Sys.IO.Stream)new X.XmlUrlResolver().GetEntity(new Sys.Uri(absolute(source.getSystemId())), null, typeof(Sys.IO.Stream));
        }

        /// <summary>Asks the EntityResolver for each external entity (the DTD among them) before opening it.</summary>
        private sealed class Resolver : X.XmlUrlResolver
        {
            private readonly XMLParser parser;
            private string pendingPublicId;
            internal Resolver(XMLParser parser) { this.parser = parser; }

            public override Sys.Uri ResolveUri(Sys.Uri baseUri, string relativeUri)
            {
                // System.Xml asks with the public id first, then with the system id: the public id
                // is kept for the entity resolver and the first ask is refused.
                if (relativeUri != null && (relativeUri.StartsWith("-//") || relativeUri.StartsWith("+//") || relativeUri.IndexOf(' ') >= 0))
                {
                    pendingPublicId = relativeUri;
                    throw new X.XmlException("A public id is resolved through its system id.");
                }
                return base.ResolveUri(baseUri, relativeUri);
            }

            public override object GetEntity(Sys.Uri absoluteUri, string role, Sys.Type ofObjectToReturn)
            {
                string entityPublicId = pendingPublicId;
                pendingPublicId = null;
                if (parser.entityResolver != null)
                {
                    InputSource source = parser.entityResolver.resolveEntity(entityPublicId, absoluteUri.AbsoluteUri);
                    if (source != null) return stream(source);
                }
                return base.GetEntity(absoluteUri, role, ofObjectToReturn);
            }
        }
    }
}
