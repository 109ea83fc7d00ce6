using java.lang;

namespace com.jalvovan.client.exceptions
{
    /// <summary>
    /// Thrown when a listener stops (vetoes) a change of a record list, record or columns.
    /// </summary>
    public class VetoException : Exception
    {
        public VetoException() { }

        public VetoException(string msg) : base(msg) { }
    }
}
