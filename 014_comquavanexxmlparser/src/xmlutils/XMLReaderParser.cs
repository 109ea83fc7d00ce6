namespace com.quavanex.xmlparser.xmlutils
{
    public partial class XMLReader
    {
        /// <summary>
        /// A reader of the JAXP kind: the validation flag, the features, the error handler and the
        /// entity resolver are kept here until a parse makes its parser from them.
        /// </summary>
        public XMLReader()
        {
            this._parserType = PARSER_JAXP;
            this._parser = null;
            this._factoryClass = null;
            this._jaxpFactory = null;
            this._validation = false;
            this._features = new java.util.Hashtable();
            this._errorHandler = null;
            this._entityResolver = null;
        }

        /// <summary>
        /// Makes a new document builder from the JAXP factory, reached by name, and hands it the
        /// settings kept on this reader.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;org/xml/sax/SAXException;")]
        protected virtual void createDOMParser()
        {
            try
            {
                if (this._jaxpFactory == null)
                {
                    this._factoryClass = java.lang.Class.forName("javax.xml.parsers.DocumentBuilderFactory");
                    this._jaxpFactory = this._factoryClass.getMethod("newInstance", new java.lang.Class[0]).invoke(null, new object[0]);
                }
                java.lang.Class jaxpFactoryClass = com.ms.vjsharp.lang.ObjectImpl.getClass(this._jaxpFactory);
                jaxpFactoryClass.getMethod("setValidating", new java.lang.Class[] { java.lang.Boolean.TYPE }).invoke(this._jaxpFactory, new object[] { new java.lang.Boolean(this._validation) });
                java.lang.reflect.Method method = jaxpFactoryClass.getMethod("setFeature", new java.lang.Class[] { java.lang.Class.FromType(typeof(string)), java.lang.Boolean.TYPE });
                for (java.util.Enumeration enumeration = this._features.keys(); enumeration.hasMoreElements(); )
                {
                    object feature = enumeration.nextElement();
                    method.invoke(this._jaxpFactory, new object[] { feature, this._features.get(feature) });
                }
                object builder = jaxpFactoryClass.getMethod("newDocumentBuilder", new java.lang.Class[0]).invoke(this._jaxpFactory, new object[0]);
                this._parser = new V5DOMParser(builder);
            }
            catch (java.lang.ClassNotFoundException e)
            {
                throw new org.xml.sax.SAXException(e);
            }
            catch (java.lang.NoSuchMethodException e)
            {
                throw new org.xml.sax.SAXException(e);
            }
            catch (java.lang.IllegalAccessException e)
            {
                throw new org.xml.sax.SAXException(e);
            }
            catch (java.lang.reflect.InvocationTargetException e)
            {
                // The factory's own error, a ParserConfigurationException for a feature it does not
                // know, is passed on inside a SAXException.
                java.lang.Throwable cause = e.getTargetException();
                if (cause is org.xml.sax.SAXException)
                {
                    throw (org.xml.sax.SAXException)cause;
                }
                throw new org.xml.sax.SAXException(cause as java.lang.Exception ?? e);
            }
            if (this._errorHandler != null)
            {
                this._parser.setErrorHandler(this._errorHandler);
            }
            if (this._entityResolver != null)
            {
                this._parser.setEntityResolver(this._entityResolver);
            }
        }
    }
}
