namespace com.quavanex.PPRNPEWSImpl.driver.http
{
    using System;

    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.catjwsinfra;

    /// <summary>
    /// How the adapter of the declared files (ImplId=dect) speaks to the file server: a GET whose XML answer is read
    /// into a CATXMLNode, the query maximum from the adapter settings.
    /// </summary>
    public partial class HTTPDeclarativeFileWebServiceImpl
    {
        static HTTPDeclarativeFileWebServiceImpl()
        {
            _trace = CATMonitorManager.getMonitor(COMPONENT_NAME);
        }

        /// <summary>
        /// Sends the request (a URL of the file server) as a GET and reads its answer as XML.
        /// A request that can't be sent or answered is raised as a CATServiceException.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        private CATXMLNode sendRequest(String iRequest)
        {
            return HTTPRemoteFileWebServiceImpl.get(iRequest);
        }

        /// <summary>
        /// The setting MaxQueryResult of the adapter: the most objects a query asks for; -1 (no
        /// maximum) when it is unset or not a number.
        /// </summary>
        private int getMaxQueryResult()
        {
            return HTTPRemoteFileWebServiceImpl.toMaxQueryResult(getStringValue("MaxQueryResult"));
        }
    }
}
