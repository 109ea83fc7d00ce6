/*
 * An exception for input that is not well formed, with an optional cause that getCause exposes.
 * Every printStackTrace overload writes the cause's trace first, then this exception's own.
 */
using System;

namespace com.quavanex.xmlparser.stream
{
    public class NotWellFormedException : java.lang.Exception
    {
        /// <summary>
        /// Filled only by the constructor taking a message and a cause; the other constructors
        /// leave it null, so printing shows this trace alone.
        /// </summary>
        private java.lang.Throwable _cause;
 
        public NotWellFormedException()
        {
        }

        public NotWellFormedException(String message)
            : base(message)
        {
        }
 
        public NotWellFormedException(String message, java.lang.Throwable cause)
            : base(message)
        {
        _cause = cause; 
        }
 
        public override java.lang.Throwable getCause()
        {
            return _cause;
        }

        public override void printStackTrace()
        {
            if (_cause != null)
                _cause.printStackTrace();
            base.printStackTrace();
        }

        public override void printStackTrace(java.io.PrintStream s)
        {
            if (_cause != null)
                _cause.printStackTrace(s);
            base.printStackTrace(s);
        }

        public override void printStackTrace(java.io.PrintWriter w)
        {
            if (_cause != null)
                _cause.printStackTrace(w);
            base.printStackTrace(w);
        }
    }
}
