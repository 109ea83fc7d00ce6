namespace com.quavanex.pprgenericws.pprreplica.exceptions
{
    /// <summary>A change of a class definition that has been locked.</summary>
    public class ClassDefLockException : java.lang.RuntimeException
    {
        public ClassDefLockException() : base("ClassDef is locked")
        {
        }
    }
}
