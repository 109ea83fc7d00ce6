/*
 * Exception type with no state beyond an optional message, derived from java.lang.Exception.
 */
using java.lang;

namespace com.jalvovan.client.api.recordlist
{
    public class MutableColumnsException : Exception
    {
        public MutableColumnsException() { }
        
        public MutableColumnsException(string msg) : base(msg) { } 
    }
}
