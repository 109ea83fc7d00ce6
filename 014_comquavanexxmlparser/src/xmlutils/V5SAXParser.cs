/*
 * Forwards SAX parser calls to a wrapped object through Java reflection, so any class with the
 * expected public methods can be driven without a compile-time type. The constructor records the
 * object and its class, and each later method looks up its target by name and exact parameter
 * types on that class, then invokes it. Lookup, access and invocation failures are printed and
 * swallowed: setters silently do nothing and getters fall back to null or false. Only parse lets
 * failures through: it unwraps the parser's exception, rethrows SAX and I/O exceptions, wraps
 * other exceptions in a SAXException and ignores a SAXStoppingException.
 */
using System;

namespace com.quavanex.xmlparser.xmlutils
{
    public class V5SAXParser
    {
        /// <summary>
        /// The wrapped parser. Its type is never checked, so a missing or mismatched method only
        /// shows up as a NoSuchMethodException when that method is first called.
        /// </summary>
        private readonly object _parser;
        /// <summary>
        /// Runtime class of _parser, taken once in the constructor and reused for every getMethod
        /// lookup. getMethod finds only public methods, inherited ones included.
        /// </summary>
        private readonly java.lang.Class _parserClass;

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public V5SAXParser(object iImplementation)
        {
            // Both fields are readonly, so a V5SAXParser stays bound to this one object for its
            // whole lifetime.
            this._parser = iImplementation;
            this._parserClass = com.ms.vjsharp.lang.ObjectImpl.getClass(this._parser);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setErrorHandler(org.xml.sax.ErrorHandler iHandler)
        {
            try
            {
                // getMethod matches parameter types exactly, so the target must declare
                // setErrorHandler(ErrorHandler). An overload taking a subtype would not be found.
                java.lang.reflect.Method method = this._parserClass.getMethod("setErrorHandler", new java.lang.Class[] { java.lang.Class.FromType(typeof(org.xml.sax.ErrorHandler)) });
                method.invoke(this._parser, new object[] { iHandler });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                // Failures are only printed, so the caller is never told whether the handler was
                // installed.
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual org.xml.sax.ErrorHandler getErrorHandler()
        {
            // Stays null if the lookup or call fails and also when the parser returns null;
            // callers cannot tell these cases apart.
            org.xml.sax.ErrorHandler handler = null;
            try
            {
                java.lang.reflect.Method method = this._parserClass.getMethod("getErrorHandler", new java.lang.Class[0]);
                object result = method.invoke(this._parser, new object[0]);
                if (result != null)
                {
                    // A non-null result of another type throws ClassCastException, which none of
                    // the catch clauses handle.
                    handler = (org.xml.sax.ErrorHandler)result;
                }
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
            return handler;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setEntityResolver(org.xml.sax.EntityResolver iResolver)
        {
            try
            {
                // Same exact-type lookup as setErrorHandler, here for
                // setEntityResolver(EntityResolver).
                java.lang.reflect.Method method = this._parserClass.getMethod("setEntityResolver", new java.lang.Class[] { java.lang.Class.FromType(typeof(org.xml.sax.EntityResolver)) });
                method.invoke(this._parser, new object[] { iResolver });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual org.xml.sax.EntityResolver getEntityResolver()
        {
            // Null is returned on any caught failure, which looks the same as a resolver that was
            // never set.
            org.xml.sax.EntityResolver resolver = null;
            try
            {
                java.lang.reflect.Method method = this._parserClass.getMethod("getEntityResolver", new java.lang.Class[0]);
                object result = method.invoke(this._parser, new object[0]);
                if (result != null)
                {
                    resolver = (org.xml.sax.EntityResolver)result;
                }
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
            return resolver;
        }

        [com.ms.vjsharp.cor.JavaFlags(4), com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXNotRecognizedException;org/xml/sax/SAXNotSupportedException;")]
        public virtual void setFeature(string iFeatureId, bool iState)
        {
            try
            {
                // The flag parameter is looked up as the primitive boolean class through
                // Boolean.TYPE, so a target declaring setFeature(String, Boolean) would not match.
                java.lang.reflect.Method method = this._parserClass.getMethod("setFeature", new java.lang.Class[] { java.lang.Class.FromType(typeof(string)), java.lang.Boolean.TYPE });
                // Reflection passes arguments as objects, so the bool is boxed in a
                // java.lang.Boolean, and invoke unboxes it for the primitive parameter.
                method.invoke(this._parser, new object[] { iFeatureId, new java.lang.Boolean(iState) });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4), com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXNotRecognizedException;org/xml/sax/SAXNotSupportedException;")]
        public virtual bool getFeature(string iFeatureId)
        {
            // Starts as FALSE so that a failed lookup or call yields false. For example, a parser
            // without getFeature makes every feature read as off.
            java.lang.Boolean state = java.lang.Boolean.FALSE;
            try
            {
                java.lang.reflect.Method method = this._parserClass.getMethod("getFeature", new java.lang.Class[] { java.lang.Class.FromType(typeof(string)) });
                object result = method.invoke(this._parser, new object[] { iFeatureId });
                // invoke returns a primitive boolean result boxed as java.lang.Boolean, and this
                // cast recovers it.
                state = (java.lang.Boolean)result;
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
            return state.booleanValue();
        }

        [com.ms.vjsharp.cor.JavaFlags(4), com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXNotRecognizedException;org/xml/sax/SAXNotSupportedException;")]
        public virtual void setProperty(string iName, object iValue)
        {
            try
            {
                // The value parameter is looked up as Object, so the target must declare
                // setProperty(String, Object) exactly.
                java.lang.reflect.Method method = this._parserClass.getMethod("setProperty", new java.lang.Class[] { java.lang.Class.FromType(typeof(string)), java.lang.Class.FromType(typeof(object)) });
                method.invoke(this._parser, new object[] { iName, iValue });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4), com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXNotRecognizedException;org/xml/sax/SAXNotSupportedException;")]
        public virtual object getProperty(string iName)
        {
            // Stays null on any caught failure, which cannot be told apart from a property whose
            // value is null.
            object value = null;
            try
            {
                java.lang.reflect.Method method = this._parserClass.getMethod("getProperty", new java.lang.Class[] { java.lang.Class.FromType(typeof(string)) });
                value = method.invoke(this._parser, new object[] { iName });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
            return value;
        }

        [com.ms.vjsharp.cor.JavaFlags(4), com.ms.vjsharp.cor.JavaThrownExceptions("2;org/xml/sax/SAXException;java/io/IOException;")]
        public virtual void parse(org.xml.sax.InputSource iInput)
        {
            try
            {
                // Lookup and call happen in one step. Whatever the target's parse throws arrives
                // wrapped in InvocationTargetException and is sorted out below.
                this._parserClass.getMethod("parse", new java.lang.Class[] { java.lang.Class.FromType(typeof(org.xml.sax.InputSource)) }).invoke(this._parser, new object[] { iInput });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                // A parser without parse(InputSource) is only reported here, and this method
                // returns as if the parse had run.
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                // getTargetException yields the exception that parse itself threw, without the
                // reflection wrapper.
                java.lang.Throwable cause = e.getTargetException();
                // The cause's class is used only for the isAssignableFrom test against
                // SAXException.
                java.lang.Class causeClass = com.ms.vjsharp.lang.ObjectImpl.getClass(cause);
                // A SAXStoppingException is dropped entirely, so throwing it from a callback ends
                // the parse and the caller sees a normal return.
                if (!(cause is SAXStoppingException))
                {
                    // Other SAX exceptions and I/O errors are thrown on in their own type so callers
                    // can catch them. Any other exception is passed on wrapped in a SAXException.
                    if (java.lang.Class.FromType(typeof(org.xml.sax.SAXException)).isAssignableFrom(causeClass))
                    {
                        // isAssignableFrom also accepts subclasses, so a SAXParseException, for
                        // example, reaches the caller as itself.
                        throw (org.xml.sax.SAXException) cause;
                    }
                    if (cause is java.io.IOException)
                    {
                        throw (java.io.IOException) cause;
                    }
                    if (cause is java.lang.Exception)
                    {
                        // For example, a NullPointerException thrown inside the parse reaches the
                        // caller as a SAXException that wraps it.
                        throw new org.xml.sax.SAXException((java.lang.Exception) cause);
                    }
                    // Only a Throwable that is not an Exception, such as an Error, gets here. It
                    // is printed and parse returns normally.
                    e.printStackTrace();
                }
            }
        }

        [Obsolete]
        public virtual void setDocumentHandler(org.xml.sax.DocumentHandler iHandler)
        {
            try
            {
                // Looks up the SAX 1 DocumentHandler setter, so this takes effect only on a parser
                // that still declares it; otherwise the failure is printed and ignored.
                java.lang.reflect.Method method = this._parserClass.getMethod("setDocumentHandler", new java.lang.Class[] { java.lang.Class.FromType(typeof(org.xml.sax.DocumentHandler)) });
                method.invoke(this._parser, new object[] { iHandler });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }

        public virtual void setContentHandler(org.xml.sax.ContentHandler iHandler)
        {
            try
            {
                // Same exact-type lookup, for setContentHandler(ContentHandler). If the wrapped
                // class lacks it, the handler is silently not installed.
                java.lang.reflect.Method method = this._parserClass.getMethod("setContentHandler", new java.lang.Class[] { java.lang.Class.FromType(typeof(org.xml.sax.ContentHandler)) });
                method.invoke(this._parser, new object[] { iHandler });
            }
            catch (java.lang.NoSuchMethodException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                e.printStackTrace();
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(0x408004)]
        public virtual object MemberwiseClone()
        {
            // The ObjectImpl.clone result is discarded. The returned object is the shallow copy
            // from base.MemberwiseClone, which shares the same _parser and _parserClass
            // references.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(0x408001)]
        public override string ToString()
        {
            // Formatting is delegated to ObjectImpl.jloToString, and no field of this class is
            // passed to it.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
