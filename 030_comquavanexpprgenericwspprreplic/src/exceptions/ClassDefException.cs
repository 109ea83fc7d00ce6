namespace com.quavanex.pprgenericws.pprreplica.exceptions
{
    /// <summary>A class definition that can't be used as it is (duplicate, missing superclass...).</summary>
    public class ClassDefException : java.lang.RuntimeException
    {
        public ClassDefException(string message) : base(message)
        {
        }
    }
}
