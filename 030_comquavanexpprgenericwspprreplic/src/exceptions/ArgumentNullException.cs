namespace com.quavanex.pprgenericws.pprreplica.exceptions
{
    /// <summary>A null given where a value is required.</summary>
    public class ArgumentNullException : java.lang.IllegalArgumentException
    {
        public ArgumentNullException() : base("argument is null")
        {
        }
    }
}
