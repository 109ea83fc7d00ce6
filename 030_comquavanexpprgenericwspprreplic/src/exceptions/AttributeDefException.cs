namespace com.quavanex.pprgenericws.pprreplica.exceptions
{
    /// <summary>An attribute that its class does not define.</summary>
    public class AttributeDefException : java.lang.RuntimeException
    {
        public AttributeDefException(string message) : base(message)
        {
        }
    }
}
