/*
 * Exception type with no state beyond an optional message, derived from java.lang.Exception.
 */
using java.lang;

namespace com.jalvovan.client.api.recordlist
{
    public class MutableRecordException : Exception
    {
        public MutableRecordException() { }
        
        public MutableRecordException(string msg) : base(msg) { } 
    }
}
