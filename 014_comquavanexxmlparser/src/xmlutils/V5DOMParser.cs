/*
 * Drives a DOM parser object of unknown type through Java reflection. Each method looks up a
 * public method by name and parameter types on the object's runtime class and invokes it. Lookup
 * and access failures, and failures raised inside the call, are printed and swallowed, so callers
 * get null, false or unchanged state rather than an exception. The one exception is an IOException
 * thrown by parse, which is passed on. parse stores any Document the call returns, and getDocument
 * asks the parser when nothing is stored.
 */
using System;

using com.ms.vjsharp;
using java.io;
using java.lang.reflect;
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
    public class V5DOMParser
    {
        /// <summary>
        /// The runtime class is resolved once here, and every reflective call below looks its
        /// methods up on it.
        /// </summary>
        public V5DOMParser(System.Object iImplementation) {
            _document = null;
            _parser = iImplementation;
            _parserClass = com.ms.vjsharp.lang.ObjectImpl.getClass(_parser);
        }


        public virtual void parse(java.io.InputStream iInput)
        {
            org.w3c.dom.Document doc = null;
            {
                try
                {

                    // The lookup needs the exact parameter type, so this finds only a public
                    // parse(InputStream) on the wrapped object. The boxed result is whatever that
                    // method returns.
                    System.Object value = _parserClass.getMethod("parse", new Class[] 
						{
                            Class.FromType(typeof(InputStream))}).invoke(_parser, new System.Object[] 
						{
                            iInput
                        });
                    // If the parser's parse method returns void, invoke yields null and doc stays
                    // null. getDocument will then ask the parser for its document.
                    doc = (org.w3c.dom.Document) value;
                }
                catch (java.lang.NoSuchMethodException e)
                {
                    e.printStackTrace();
                }
                catch (java.lang.IllegalAccessException e)
                {
                    e.printStackTrace();
                }
                catch (InvocationTargetException e)
                {
                    // An I/O error is thrown on; parse errors are only printed.
                    if (e.getTargetException() is java.io.IOException)
                        throw (java.io.IOException) e.getTargetException();
                    // Any other exception inside the parser is only printed, so doc stays null and
                    // the call returns normally.
                    e.printStackTrace();
                }
            }
            // This runs even after a swallowed failure, so a failed parse clears any Document from
            // an earlier parse rather than leaving it in place.
            _document = doc;
        }
        public virtual void parse(InputSource iInput)
        {
            org.w3c.dom.Document doc = null;
            {
                try
                {

                    // Same steps as the InputStream overload, except the lookup is for a parse
                    // method that takes an InputSource.
                    System.Object value = _parserClass.getMethod("parse", new Class[] 
						{
                            Class.FromType(typeof(InputSource))}).invoke(_parser, new System.Object[] 
						{
                            iInput
                        });
                    doc = (org.w3c.dom.Document) value;
                }
                catch (java.lang.NoSuchMethodException e)
                {
                    e.printStackTrace();
                }
                catch (java.lang.IllegalAccessException e)
                {
                    e.printStackTrace();
                }
                catch (InvocationTargetException e)
                {
                    // An I/O error is thrown on; parse errors are only printed.
                    if (e.getTargetException() is java.io.IOException)
                        throw (java.io.IOException) e.getTargetException();
                    e.printStackTrace();
                }
            }
            // As in the other overload, this overwrites the stored document, and sets it to null
            // when nothing came back.
            _document = doc;
        }

        public virtual org.w3c.dom.Document getDocument() {
            // The parser is asked only when nothing is stored. After that, later calls return the
            // same object until the next parse resets it.
            if (_document == null) {
                try {
                    // The lookup uses an empty parameter list, so only a public no-argument
                    // getDocument qualifies. If the lookup fails, the method returns null.
                    System.Object doc = _parserClass.getMethod("getDocument", new Class[0]).invoke(_parser, new System.Object[0]);
                    _document = (org.w3c.dom.Document)doc;
                } catch (java.lang.NoSuchMethodException e) {
                    e.printStackTrace();
                } catch (java.lang.IllegalAccessException e) {
                    e.printStackTrace();
                } catch (InvocationTargetException e) {
                    e.printStackTrace();
                }
            }

            return _document;
        }

        public virtual void setErrorHandler(ErrorHandler iHandler)
        {
            try
            {
                // If the lookup or the call fails, the exception is printed and the handler is
                // simply not installed. The caller is not told.
                _parserClass.getMethod("setErrorHandler", new Class[] 
						{
                            Class.FromType(typeof(ErrorHandler))}).invoke(_parser, new System.Object[] 
						{
                            iHandler
                        });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }

        public virtual ErrorHandler getErrorHandler() {
            ErrorHandler handler = null;
            {
                try {
                    System.Object value = _parserClass.getMethod("getErrorHandler", new Class[0]).invoke(_parser, new System.Object[0]);
                    // Returns null both when the parser holds no handler and when the reflective
                    // call fails, so the two cases look the same.
                    if (value != null)
                        handler = (ErrorHandler)value;
                } catch (java.lang.NoSuchMethodException e) {
                    e.printStackTrace();
                } catch (java.lang.IllegalAccessException e) {
                    e.printStackTrace();
                } catch (InvocationTargetException e) {
                    e.printStackTrace();
                }
            }

            return handler;
        }

        public virtual void setEntityResolver(EntityResolver iResolver)
        {
            try
            {
                // Same steps as setErrorHandler: if the parser has no matching setEntityResolver,
                // the failure is printed and ignored.
                _parserClass.getMethod("setEntityResolver", new Class[] 
						{
                            Class.FromType(typeof(EntityResolver))}).invoke(_parser, new System.Object[] 
						{
                            iResolver
                        });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }
        public virtual EntityResolver getEntityResolver()
        {
            EntityResolver resolver = null;
            {
                try
                {
                    // As with getErrorHandler, a null result can mean either that no resolver is
                    // set or that the lookup failed.
                    System.Object value = _parserClass.getMethod("getEntityResolver", new Class[0]).invoke(_parser, new System.Object[0]);
                    if (value != null)
                        resolver = (EntityResolver) value;
                }
                catch (java.lang.NoSuchMethodException e)
                {
                    e.printStackTrace();
                }
                catch (java.lang.IllegalAccessException e)
                {
                    e.printStackTrace();
                }
                catch (InvocationTargetException e)
                {
                    e.printStackTrace();
                }
            }
            return resolver;
        }


        public virtual void setFeature(System.String iFeatureId, bool iState)
        {
            {
                try
                {
                    // Boolean.TYPE matches a primitive boolean parameter. The value is passed
                    // boxed because invoke takes objects and unboxes them for the target method.
                    _parserClass.getMethod("setFeature", new Class[] 
						{
                            Class.FromType(typeof(System.String)), Boolean.TYPE}).invoke(_parser, new System.Object[] 
						{
                            iFeatureId,
                            new Boolean(iState)
                        });
                }
                catch (java.lang.NoSuchMethodException e)
                {
                    e.printStackTrace();
                }
                catch (java.lang.IllegalAccessException e)
                {
                    e.printStackTrace();
                }
                catch (InvocationTargetException e)
                {
                    e.printStackTrace();
                }
            }
        }
        public virtual bool getFeature(System.String iFeatureId)
        {
            // Defaults to false, so a missing method or a failed call reads as the feature being
            // off.
            Boolean value = Boolean.FALSE;
            {
                try
                {
                    System.Object obj = _parserClass.getMethod("getFeature", new Class[] 
						{
                            Class.FromType(typeof(System.String))}).invoke(_parser, new System.Object[] 
						{
                            iFeatureId
                        });
                    value = (Boolean) obj;
                }
                catch (java.lang.NoSuchMethodException e)
                {
                    e.printStackTrace();
                }
                catch (java.lang.IllegalAccessException e)
                {
                    e.printStackTrace();
                }
                catch (InvocationTargetException e)
                {
                    e.printStackTrace();
                }
            }
            return value.booleanValue();
        }

        /// <summary>
        /// The wrapped parser and its cached class are fixed at construction. Only _document
        /// changes, through parse and getDocument.
        /// </summary>
        private readonly System.Object _parser;
        private readonly Class _parserClass;
        private org.w3c.dom.Document _document;
    }
}
