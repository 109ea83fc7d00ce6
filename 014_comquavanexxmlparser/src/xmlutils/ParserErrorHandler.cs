/*
 * Reports each SAX parse warning, error and fatal error by writing two lines to standard output:
 * the exception text, then its line and column. No method rethrows, so this handler never stops
 * the parse itself, and after a fatal error it is up to the parser whether parsing goes on.
 * SAXReader installs it as its default handler.
 */
using System;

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
    * Implements ErrorHandler to track errors and warnings from the parser.
    */
    public class ParserErrorHandler : ErrorHandler
    {
        public virtual void  error(SAXParseException exception)
        {
            System.Console.Out.WriteLine("Received a parsing error: " + exception);
            // Line and column come from the exception's locator and are -1 when the position is
            // unknown, so the output can read "Line: -1 Column: -1".
            System.Console.Out.WriteLine("Line: " + exception.getLineNumber() + " Column: " + exception.getColumnNumber());
        }

        public virtual void  warning(SAXParseException exception)
        {
            System.Console.Out.WriteLine("Received a warning: " + exception);
            System.Console.Out.WriteLine("Line: " + exception.getLineNumber() + " Column: " + exception.getColumnNumber());
        }

        public virtual void  fatalError(SAXParseException exception)
        {
            System.Console.Out.WriteLine("Received a fatal error: " + exception);
            System.Console.Out.WriteLine("Line: " + exception.getLineNumber() + " Column: " + exception.getColumnNumber());
        }
    }
}
