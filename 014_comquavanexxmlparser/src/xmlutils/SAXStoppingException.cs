/*
 * Declares a SAXException subtype that carries an empty message and no wrapped cause, so a catch
 * can pick it out from other SAX errors by its type alone.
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
    public class SAXStoppingException : SAXException
    {
        /// <summary>
        /// Passes an empty string, not null, as the message to the base SAXException.
        /// </summary>
        public SAXStoppingException() : base("")
        {
        }
    }
}
