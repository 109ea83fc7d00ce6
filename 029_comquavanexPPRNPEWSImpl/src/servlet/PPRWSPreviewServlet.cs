/*
 * Proxies a document preview from a remote file server to the HTTP client. Only adapters named
 * "RemoteFile" or "DeclarativeFile" are served. For these, the server and port come from the
 * adapter's settings and a session token comes from the session's WSRegisterManager. The servlet
 * then requests /GetPreview with the session id and the escaped document id, streaming the answer
 * back with its length and type. Other adapters get a fixed plain-text message, and a CATError
 * chain is written out as plain text.
 */
using System;
using java.io;
using java.net;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
    public class PPRWSPreviewServlet : CATServlet
    {
        private const string COMPONENT_NAME = "PPRWSPreviewServlet";

        /**
         * Trace object.
         */
        private static CATIMonitor _trace = CATMonitorManager.getMonitor(COMPONENT_NAME);

        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {

            // There is no fallback parameter here; the value goes straight to decode.
            string s_portalUID = iRequest.getParameter("PortalUID");
            _trace.traceText("PPRWSPreviewServlet s_portalUID=" + s_portalUID);
            extractFromPortalUID(iSession, PortalUID.getPortalUID(EncodeDecodeString.decode(s_portalUID)), iRequest);

        }

        private void extractFromPortalUID(CATSession iSession,
                                                PortalUID current_uid,
                                                CATServletRequest iRequest)
        {
            // A null UID is reported on standard output and nothing is written to the response.
            if (current_uid == null)
            {
                java.lang.System.@out.println("PPRWSPreviewServlet error uid is null");
                return;
            }

            try
            {

                string adaptername = current_uid.getAdapter();
                /*
                * VPM2 Like
                */
                if ("RemoteFile".Equals(adaptername) ||
                    "DeclarativeFile".Equals(adaptername))
                {
                    LORDELORSettingAdapter remotefile_settings = LORDELORSettingAdapter.loadSettingAdapter(current_uid.getAdapter());
                    string server = remotefile_settings.getValue("Server");
                    string port = remotefile_settings.getValue("Port");
                    WSRegisterManager wsRegisterManager = WSRegisterManager.getRegisterManager(iSession);
                    SessionToken st = wsRegisterManager.getSessionToken(current_uid.getAdapter());
                    string documentURL = "http://" + server + ":" + port +
                                         "/GetPreview?" +
                                         "SessionID=" + st.getSessionId() +
                                         "&Path=" + Uri.EscapeDataString(current_uid.getID());
                    if (documentURL != null)
                    {
                        // The traced URL leaves out SessionID and shows the path unescaped.
                        _trace.traceText("PPRWSPreviewServlet by URL=" + "http://" + server + ":" + port +
                                         "/GetPreview?" +
                                         "Path=" + current_uid.getID());
                        URL url = new URL(documentURL);
                        HttpURLConnection connection =
                            (HttpURLConnection)url.openConnection();
                        java.lang.System.@out.println("connection.getDefaultUseCaches()=" + connection.getDefaultUseCaches());
                        // setDefaultUseCaches changes the default for URLConnections opened
                        // afterwards, not only for this one.
                        connection.setDefaultUseCaches(false);
                        connection.setRequestMethod("GET");
                        connection.connect();
                        java.lang.System.@out.println("connection.getResponseCode()=" + connection.getResponseCode());
                        // The remote response's length and type are passed on to the client
                        // unchanged.
                        iRequest.setContentLength(connection.getContentLength());
                        iRequest.setContentType(connection.getContentType());
                        InputStream @in = connection.getInputStream();
                        OutputStream @out = iRequest.getOutput();
                        // The 16384-byte buffer is copied in chunks until read reports 0 or end of
                        // stream; both streams are closed afterwards.
                        sbyte[] datas = new sbyte[0x4000];
                        while (true)
                        {
                            int n = @in.read(datas);
                            if (n <= 0)
                                break;
                            @out.write(datas, 0, n);
                        }
                        @in.close();
                        @out.close();
                        return;
                    }
                }
                // Reached for any adapter other than the two handled above.
                iRequest.setContentType("text/plain");
                iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes("Preview does not supported"));
            }
            catch (CATError cate)
            {
                // Messages from the chained CATErrors are joined one per line into the body; other
                // exception types propagate.
                iRequest.setContentType("text/plain");
                java.lang.Throwable error = cate;
                string message = "";
                while (error != null)
                {
                    message += error.getMessage() + "\n";
                    if (error is CATError)
                        error = ((CATError)error).getFatherError();
                    else
                        error = null;
                }
                iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes(message));
            }
            return;
        }
    }
}
