/*
 * Wraps a V5SAXParser, passing parsing, handlers, features and properties on to it, but keeping
 * some settings locally instead. A parser-type code chooses the route. In the old-Xerces mode,
 * validation and features are read straight from the parser. In the JAXP mode, feature writes go
 * into a local table. In other modes, feature writes go to the parser. The constructor resets the
 * state, calls initSAXParser, and then installs a ParserErrorHandler and two feature settings
 * through the ordinary setters, so those settings follow the same route. Both parse methods lock
 * the instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

using com.ms.vjsharp;
using java.io;
using java.util;
using org.w3c.dom;
using org.xml.sax;
using Comparable = java.lang.Comparable;
using CharSequence = java.lang.CharSequence;
using StringBuffer = java.lang.StringBuffer;
using Integer = java.lang.Integer;
using Character = java.lang.Character;
using Double = java.lang.Double;
using Class = java.lang.Class;
using Exception = java.lang.Exception;
using Boolean = java.lang.Boolean;
using String = System.String;


namespace com.quavanex.xmlparser.xmlutils
{
    /**
    * Wraps a SAX parser.
    */
    public partial class SAXReader
    {
        /// <summary>
        /// Parser-type codes stored in _parserType. They decide whether validation and feature
        /// calls go to _parser or stay in _validation and _features.
        /// </summary>
        private const int PARSER_NONE = 0;
        private const int PARSER_OLDXERCES = 1;
        private const int PARSER_JAXP = 2;
        /// <summary>
        /// Synchronized locks this instance for the whole parse, so two threads cannot drive the
        /// one shared _parser at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void  parse(InputStream inputStream)
        {
            // Wraps the raw stream in an InputSource, which carries no system ID, so both
            // overloads end in the same parser call.
            InputSource inputSource = new InputSource(inputStream);
            _parser.parse(inputSource);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void  parse(InputSource inputSource)
        {
            _parser.parse(inputSource);
        }

        ///<summary> Set the document handler.  This function is being deprecated
        ///   as we have now introduced Content Handler in accordance to
        ///   the final SAX1.0 document.  Henceforth, users should use
        ///   setContentHandler method instead.
        ///   @param Document handler    
        ///</summary>
        [Obsolete()]
        public virtual void  setDocumentHandler(DocumentHandler docHandler)
        {
            _parser.setDocumentHandler(docHandler);
        }

        /// <summary> Set the content handler
        /// 
        /// </summary>
        /// <param name="docHandler">document handler
        /// </param>
        public virtual void  setContentHandler(ContentHandler docHandler)
        {
            _parser.setContentHandler(docHandler);
        }


        /// <summary> Create a new SAXReader.
        /// 
        /// One needs to specify the content handler explicitly.
        /// 
        /// </summary>
        public SAXReader()
        {
            _parserType = PARSER_NONE;
            _factoryClass = null;
            _jaxpFactory = null;
            _validation = false;
            // Feature table keyed by feature ID string with java Boolean values. It is created
            // before initSAXParser and the feature setters below run, so that JAXP-mode writes
            // have somewhere to go.
            _features = new java.util.Hashtable();
            _errorHandler = null;
            _entityResolver = null;
            initSAXParser();
            // Installed after initSAXParser. setErrorHandler forwards the handler only if _parser
            // is non-null at that point, but it always records it in _errorHandler.
            ErrorHandler handler = new ParserErrorHandler();
            setErrorHandler(handler);
            // Both calls go through setFeature, so their effect depends on the parser type that
            // initSAXParser left. A SAXException from either one is printed and does not stop
            // construction.
            setContinueAfterFatalError(true);
            setAllowJavaEncoding(true);
        }

        /// <summary> Set the error handler
        /// 
        /// </summary>
        /// <param name="iHandler">the error handler
        /// 
        /// </param>
        public virtual void  setErrorHandler(ErrorHandler iHandler)
        {
            // The handler is kept in _errorHandler even when no parser exists, and it is forwarded
            // only when _parser is non-null.
            _errorHandler = iHandler;
            if (_parser != null)
                _parser.setErrorHandler(iHandler);
        }

        /// <summary> Set the Entity Resolver. </summary>
        public virtual void  setEntityResolver(EntityResolver iEntityResolver)
        {
            _entityResolver = iEntityResolver;
            if (_parser != null)
                _parser.setEntityResolver(iEntityResolver);
        }

        public virtual bool getValidation()
        {
            bool value = false;
            // In old-Xerces mode, validation is the parser's standard validation feature. In any
            // other mode, it is only the local _validation flag. If the parser throws, the
            // exception is printed and false is returned.
            if (_parserType == PARSER_OLDXERCES)
            {
                {
                    try
                    {
                        value = _parser.getFeature("http://xml.org/sax/features/validation");
                    }
                    catch (SAXException sae)
                    {
                        sae.printStackTrace();
                    }
                }
            }
            else
            {
                value = _validation;
            }
            return value;
        }

        /// <summary>
        /// Mirrors getValidation. In JAXP mode, setValidation(true) only sets _validation, so a
        /// later getValidation returns true while _parser itself is not touched.
        /// </summary>
        public virtual void  setValidation(bool iFlag)
        {
            if (_parserType == PARSER_OLDXERCES)
            {
                {
                    try
                    {
                        _parser.setFeature("http://xml.org/sax/features/validation", iFlag);
                    }
                    catch (SAXException sae)
                    {
                        sae.printStackTrace();
                    }
                }
            }
            else
            {
                _validation = iFlag;
            }
        }

        /// <summary> Gets the state of the Allow Java names encodings.
        /// 
        /// </summary>
        public virtual bool getAllowJavaEncodingName()
        {
            bool allowJavaEncodings = false;
            {
                try
                {
                    // A SAXException from getFeature is printed, and the method then returns
                    // false, which looks the same as the feature being off.
                    allowJavaEncodings = getFeature("http://apache.org/xml/features/allow-java-encodings");
                }
                catch (SAXException sae)
                {
                    sae.printStackTrace();
                }
            }
            return allowJavaEncodings;
        }

        /// <summary> Sets the Allow Java names encodings state.
        /// 
        /// </summary>
        /// <param name="iFlag">state - which is bool(true) allow Java name encodings
        /// false otherwise(IANA encoding names must be used)
        /// 
        /// </param>
        public virtual void  setAllowJavaEncoding(bool iFlag)
        {
            {
                try
                {
                    // Goes through setFeature, so in JAXP mode the flag only lands in _features.
                    setFeature("http://apache.org/xml/features/allow-java-encodings", iFlag);
                }
                catch (SAXException sae)
                {
                    sae.printStackTrace();
                }
            }
        }

        public virtual bool getContinueAfterFatalError()
        {
            bool state = false;
            {
                try
                {
                    state = getFeature("http://apache.org/xml/features/continue-after-fatal-error");
                }
                catch (SAXException sae)
                {
                    sae.printStackTrace();
                }
            }
            return state;
        }

        public virtual void  setContinueAfterFatalError(bool iFlag)
        {
            {
                try
                {
                    setFeature("http://apache.org/xml/features/continue-after-fatal-error", iFlag);
                }
                catch (SAXException sae)
                {
                    sae.printStackTrace();
                }
            }
        }

        /// <summary> Sets the state of a feature .</summary>
        public virtual void  setFeature(System.String iFeatureId, bool iState)
        {
            // JAXP mode only records the value. For example, setFeature(id, true) stores
            // Boolean.TRUE under id, and getFeature(id) then reads it back from the table. In any
            // other mode, the call goes to _parser, which may throw SAXException to the caller.
            if (_parserType == PARSER_JAXP)
            {
                Boolean booleanState = (iState) ? Boolean.TRUE : Boolean.FALSE;
                _features.put(iFeatureId, booleanState);
            }
            else
            {
                _parser.setFeature(iFeatureId, iState);
            }
        }

        /// <summary> Gets the state of a feature .</summary>
        public virtual bool getFeature(System.String iFeatureId)
        {
            bool state = false;
            if (_parserType == PARSER_OLDXERCES)
            {
                state = _parser.getFeature(iFeatureId);
            }
            else
            {
                {
                    // For any mode other than old-Xerces, the answer comes from the table. An ID
                    // that was never stored gives null here, and the method returns false.
                    System.Object value = _features.get(iFeatureId);
                    if (value != null)
                    {
                        Boolean obj_state = (Boolean) value;
                        state = obj_state.booleanValue();
                    }
                }
            }
            return state;
        }

        /// <summary>
        /// Properties have no local copy in any mode and always go straight to _parser, as does
        /// getProperty below.
        /// </summary>
        public virtual void  setProperty(System.String propertyId, System.Object value) {
            _parser.setProperty(propertyId, value);
        }

        public virtual System.Object getProperty(System.String propertyId) {
            return _parser.getProperty(propertyId);
        }

        /// <summary>
        /// The wrapped parser, which every forwarding method uses. It is public, so code outside
        /// this class can also call it directly.
        /// </summary>
        public V5SAXParser _parser;
        private int _parserType;
        private Class _factoryClass;
        private object _jaxpFactory;
        private bool _validation;
        private readonly java.util.Hashtable _features;
        private ErrorHandler _errorHandler;
        private EntityResolver _entityResolver;
    }
}
