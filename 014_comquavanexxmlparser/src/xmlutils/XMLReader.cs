/*
 * Configures and runs a DOM parse through a V5DOMParser held in _parser. The handler and resolver
 * setters always keep a local copy and also forward to the parser when one exists, while the
 * getters read from the parser once it exists. Depending on _parserType, validation and feature
 * flags either go straight to the parser or are held in _validation and _features. parse calls
 * createDOMParser before handing the input to _parser, and getDocument then returns the parser's
 * document. XMLReaderWithFatalError adds an error handler that rethrows fatal errors.
 */
using System;
using System.Runtime.CompilerServices;

using System.IO;
using System.Collections;

namespace com.quavanex.xmlparser.xmlutils
{
    public partial class XMLReader
    {
        /// <summary>
        /// The setNodeExpansion mode meaning full expansion. Any other value turns deferred node
        /// expansion on.
        /// </summary>
        public const int FULL = 0;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public V5DOMParser _parser;
        
        /// <summary>
        /// Values for _parserType, which decides whether settings go to _parser or stay in this
        /// object.
        /// </summary>
        private const int PARSER_NONE = 0;
        private const int PARSER_OLDXERCES = 1;
        private const int PARSER_JAXP = 2;

        private int _parserType;
        /// <summary>
        /// The last handler set. getErrorHandler returns it while _parser is null.
        /// </summary>
        private org.xml.sax.ErrorHandler _errorHandler;
        /// <summary>
        /// The last resolver set. getEntityResolver returns it while _parser is null.
        /// </summary>
        private org.xml.sax.EntityResolver _entityResolver;
        private java.lang.Class _factoryClass;
        private object _jaxpFactory;
        private bool _validation;
        /// <summary>
        /// Maps a feature URI to a java.lang.Boolean. setFeature writes it only on the JAXP path,
        /// while getFeature reads it for every type except OLDXERCES.
        /// </summary>
        private readonly java.util.Hashtable _features;
       
        public virtual void setErrorHandler(org.xml.sax.ErrorHandler iHandler)
        {
            this._errorHandler = iHandler;
            // With no parser yet, only the field changes; once _parser exists, the handler is
            // passed on as well.
            if (this._parser != null)
            {
                this._parser.setErrorHandler(iHandler);
            }
        }

        public virtual org.xml.sax.ErrorHandler getErrorHandler()
        {
            org.xml.sax.ErrorHandler handler = null;
            if (this._parser == null)
            {
                handler = this._errorHandler;
            }
            else
            {
                // Once a parser exists, its own answer is returned, even if it differs from
                // _errorHandler.
                handler = this._parser.getErrorHandler();
            }
            return handler;
        }

        public virtual void setEntityResolver(org.xml.sax.EntityResolver iEntityResolver)
        {
            this._entityResolver = iEntityResolver;
            if (this._parser != null)
            {
                this._parser.setEntityResolver(iEntityResolver);
            }
        }

        public virtual org.xml.sax.EntityResolver getEntityResolver()
        {
            org.xml.sax.EntityResolver resolver = null;
            if (this._parser == null)
            {
                resolver = this._entityResolver;
            }
            else
            {
                resolver = this._parser.getEntityResolver();
            }
            return resolver;
        }

        public virtual void setNodeExpansion(int mode)
        {
			// Mode 0 (FULL) gives false; any other value, such as 1, gives true.
			bool deferredFlag = (mode == FULL) ? false : true;

            try
            {
                // Routed through this.setFeature, so on the JAXP path the flag is only recorded in
                // _features.
                setFeature("http://apache.org/xml/features/dom/defer-node-expansion",
deferredFlag);
            }
            catch (org.xml.sax.SAXException e)
            {
                // A rejected feature is printed, not thrown, so the caller sees no failure.
                e.printStackTrace();
            }
        }

        public virtual bool getValidation()
        {
            bool validation = false;
            // Only the OLDXERCES path asks the parser. Every other type answers from _validation,
            // which setValidation keeps in step.
            if (this._parserType == PARSER_OLDXERCES)
            {
                try
                {
                    validation = this._parser.getFeature("http://xml.org/sax/features/validation");
                }
                catch (org.xml.sax.SAXException e)
                {
                    e.printStackTrace();
                }
            }
            else
            {
                validation = this._validation;
            }
            return validation;
        }

        public virtual void setValidation(bool iFlag)
        {
          if (this._parserType == PARSER_OLDXERCES)
            {
                try
                {
                   // This branch calls _parser directly, so when the type is OLDXERCES the parser
                   // must already exist.
                   this._parser.setFeature("http://xml.org/sax/features/validation", iFlag);
                }
                catch (org.xml.sax.SAXException e)
                {
                    e.printStackTrace();
                }
            }
            else
            {
                this._validation = iFlag;
            }
        }

        public virtual bool getAllowJavaEncodingName()
        {
            bool allowed = false;
            try
            {
                // Goes through getFeature, so on the JAXP path this reads false until
                // setAllowJavaEncodingName has stored true.
                allowed = this.getFeature("http://apache.org/xml/features/allow-java-encodings");
            }
            catch (org.xml.sax.SAXException e)
            {
                e.printStackTrace();
            }
            return allowed;
        }

        public virtual void setAllowJavaEncodingName(bool flag)
        {
            try
            {
                setFeature("http://apache.org/xml/features/allow-java-encodings", flag);
            }
            catch (org.xml.sax.SAXException e)
            {
                e.printStackTrace();
            }
        }

        public virtual bool getContinueAfterFatalError()
        {
            bool continues = false;
            try
            {
                continues = this.getFeature("http://apache.org/xml/features/continue-after-fatal-error");
            }
            catch (org.xml.sax.SAXException e)
            {
                e.printStackTrace();
            }
            return continues;
        }

        public virtual void setContinueAfterFatalError(bool flag)
        {
            try
            {
                setFeature("http://apache.org/xml/features/continue-after-fatal-error", flag);
            }
            catch (org.xml.sax.SAXException e)
            {
                e.printStackTrace();
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXNotRecognizedException;org/xml/sax/SAXNotSupportedException;")]
        public virtual void setFeature(string iFeatureId, bool iState)
        {
            // Only JAXP stores the flag. Every other type, PARSER_NONE included, calls
            // _parser.setFeature at once.
            if (this._parserType == PARSER_JAXP)
            {
                // The shared Boolean constants are stored, so getFeature can unbox them directly.
                java.lang.Boolean value = iState ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
                this._features.put(iFeatureId, value);
            }
            else
            {
                this._parser.setFeature(iFeatureId, iState);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXNotRecognizedException;org/xml/sax/SAXNotSupportedException;")]
        public virtual bool getFeature(string iFeatureId)
        {
            bool state = false;
            // Example on the JAXP path: after setFeature(id, true) this returns true. An id that
            // was never set returns false because get yields null.
            if (this._parserType == PARSER_OLDXERCES)
            {
                state = this._parser.getFeature(iFeatureId);
            }
            else
            {
                object stored = this._features.get(iFeatureId);
                if (stored != null)
                {
                    java.lang.Boolean storedState = (java.lang.Boolean)stored;
                    state = storedState.booleanValue();
                }
            }
            return state;
        }

        /// <summary>
        /// Synchronized locks this reader, so getDocument cannot run while parse is in progress on
        /// the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual org.w3c.dom.Document getDocument()
        {
            return this._parser.getDocument();
        }

        [MethodImpl(MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXException;java/io/IOException;")]
        public virtual void parse(java.io.InputStream inputStream)
        {
            // The stream is wrapped with no system ID and passed to the InputSource overload. The
            // nested synchronized call is allowed because the monitor is reentrant.
            org.xml.sax.InputSource source = new org.xml.sax.InputSource(inputStream);
            parse(source);
        }

        [MethodImpl(MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXException;java/io/IOException;")]
        public virtual void parse(org.xml.sax.InputSource inputSource)
        {
            // createDOMParser runs before every parse, and _parser must be non-null afterwards
            // because parse is called on it next.
            this.createDOMParser();
            this._parser.parse(inputSource);
        }

        [com.ms.vjsharp.cor.JavaFlags(0x408004), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // Shallow copy: the clone shares _parser, the handlers and the _features table with
            // the original.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(0x408001)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }

    /// <summary>
    /// An XMLReader whose error handler rethrows fatal errors, so they end the parse instead of
    /// only being printed.
    /// </summary>
    public class XMLReaderWithFatalError : XMLReader
    {
        public XMLReaderWithFatalError()
        {
            org.xml.sax.ErrorHandler eh = new FatalErrorParserErrorHandler(this);
             // Stored through XMLReader.setErrorHandler, which also passes it to _parser if one
             // exists at this point.
             base.setErrorHandler( eh );
        }

        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(0x20)]
        public class FatalErrorParserErrorHandler : ParserErrorHandler
        {
            private XMLReaderWithFatalError outer;


            [com.ms.vjsharp.cor.JavaThrownExceptions("1;org/xml/sax/SAXException;")]
            public override void fatalError(org.xml.sax.SAXParseException exception)
            {
                // Prints the message with its line and column first, then rethrows the same
                // exception so the parse stops.
                base.fatalError(exception);
                throw exception;
            }

            [com.ms.vjsharp.cor.JavaFlags(0)]
            public FatalErrorParserErrorHandler(XMLReaderWithFatalError paramOuterClass)
            {
                this.outer = paramOuterClass;
                com.ms.vjsharp.lang.ObjectImpl.getClass(paramOuterClass);
            }
        }
    }
}
