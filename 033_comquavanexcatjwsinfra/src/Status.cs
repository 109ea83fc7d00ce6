namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// The status text that every generic web-service operation returns, e.g. "getObject OK".
    /// </summary>
    public class Status
    {
        public Status(System.String iStatus)
        {
            _status = iStatus;
        }

        public virtual System.String getStatus()
        {
            return _status;
        }

        private System.String _status;
    }
}
