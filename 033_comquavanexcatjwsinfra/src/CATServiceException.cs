namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// The error a web service raises, with its error number and a message that the service may
    /// replace before it throws.
    /// </summary>
    public class CATServiceException : java.lang.Exception
    {
        public CATServiceException(int iErrorCode) : this(iErrorCode, null)
        {
        }

        public CATServiceException(int iErrorCode, System.String iMessage) : base(iMessage)
        {
            _errorCode = iErrorCode;
            _message = iMessage;
        }

        public CATServiceException(java.lang.Exception iCause) : base(iCause)
        {
            _message = iCause.getMessage();
        }

        public virtual void setMessage(System.String iMessage)
        {
            _message = iMessage;
        }

        public override System.String getMessage()
        {
            return _message;
        }

        public override System.String ToString()
        {
            return GetType().FullName + " (" + _errorCode + ")" + (_message != null ? ": " + _message : "");
        }

        private int _errorCode;
        private System.String _message;
    }
}
