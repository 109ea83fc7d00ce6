namespace com.quavanex.xmlparser.xmlutils
{
    public partial class SAXReader
    {
        /// <summary>
        /// Makes the parser, of the old Xerces kind, reached by name; from here the features and
        /// handlers go straight to it. A parser that cannot be made is reported by a stack trace
        /// and leaves _parser null.
        /// </summary>
        private void initSAXParser()
        {
            try
            {
                java.lang.Class parserClass = java.lang.Class.forName("org.apache.xerces.parsers.SAXParser");
                _parser = new V5SAXParser(parserClass.newInstance());
                _parserType = PARSER_OLDXERCES;
            }
            catch (java.lang.ClassNotFoundException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.InstantiationException e)
            {
                e.printStackTrace();
            }
            catch (java.lang.IllegalAccessException e)
            {
                e.printStackTrace();
            }
        }
    }
}
