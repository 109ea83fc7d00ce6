/*
 * Exception type carrying nothing but an optional message, derived from java.lang.Exception.
 */
using java.lang;

namespace com.jalvovan.client.api.recordlist
{
    public class MutableRecordListException : Exception
    {
        public MutableRecordListException() { }
        
        public MutableRecordListException(string msg) : base(msg) { } 
    }
}
