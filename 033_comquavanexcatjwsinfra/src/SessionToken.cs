namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// The session identifier that a web service hands out at login and takes back on each call.
    /// </summary>
    public class SessionToken
    {
        public SessionToken()
        {
        }

        public SessionToken(System.String iSessionId)
        {
            _sessionId = iSessionId;
        }

        public virtual System.String getSessionId()
        {
            return _sessionId;
        }

        private System.String _sessionId;
    }
}
