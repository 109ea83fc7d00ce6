namespace com.quavanex.PPRNPEWSImpl.driver.http
{
    using System;

    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.catjwsinfra;

    /// <summary>
    /// How the adapter of the folder tree (ImplId=rft) speaks to the file server: a GET whose XML answer is read
    /// into a CATXMLNode, the query maximum from the adapter settings and the format of its "datem" dates.
    /// </summary>
    public partial class HTTPRemoteFileWebServiceImpl
    {
        static HTTPRemoteFileWebServiceImpl()
        {
            _trace = CATMonitorManager.getMonitor(COMPONENT_NAME);
            _dateFormat = new java.text.SimpleDateFormat("yyyyMMdd'T'HH:mm:ss");
        }

        /// <summary>
        /// Sends the request (a URL of the file server) as a GET and reads its answer as XML.
        /// A request that can't be sent or answered is raised as a CATServiceException.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        private CATXMLNode sendRequest(String iRequest)
        {
            return get(iRequest);
        }

        /// <summary>
        /// The GET both file adapters send (this one and the declared files' one).
        /// </summary>
        internal static CATXMLNode get(String iRequest)
        {
            try
            {
                java.io.InputStream input = new java.net.URL(iRequest).openStream();
                try
                {
                    return CATXMLNode.createNode(input);
                }
                finally
                {
                    input.close();
                }
            }
            catch (java.io.IOException e)
            {
                throw new CATServiceException(e);
            }
        }

        /// <summary>
        /// The setting MaxQueryResult of the adapter: the most objects a query asks for; -1 (no
        /// maximum) when it is unset or not a number.
        /// </summary>
        private int getMaxQueryResult()
        {
            return toMaxQueryResult(getStringValue("MaxQueryResult"));
        }

        internal static int toMaxQueryResult(String value)
        {
            if (value == null)
                return -1;
            try
            {
                return java.lang.Integer.parseInt(StringImpl.trim(value));
            }
            catch (java.lang.NumberFormatException e)
            {
                return -1;
            }
        }
    }
}
