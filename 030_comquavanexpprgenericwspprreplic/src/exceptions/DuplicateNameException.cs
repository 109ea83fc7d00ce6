namespace com.quavanex.pprgenericws.pprreplica.exceptions
{
    /// <summary>A name given twice where names must be unique.</summary>
    public class DuplicateNameException : java.lang.RuntimeException
    {
        public DuplicateNameException() : base("duplicate name")
        {
        }

        public DuplicateNameException(string message) : base(message)
        {
        }
    }
}
