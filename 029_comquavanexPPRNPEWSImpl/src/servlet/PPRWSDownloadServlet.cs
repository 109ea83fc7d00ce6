/*
 * Streams a document identified by a PortalUID back to the HTTP client. request reads the
 * "PortalUID" parameter. If it is missing, request falls back to a "URL" parameter, which is
 * either parsed as a UID or answered with a redirect. extractFromPortalUID looks up the document
 * model for the UID's adapter. It then takes one of two routes: it fetches the model's document
 * URL through HttpConnection and copies the response, or it writes the byte array from
 * getDocumentStream with a content type picked from the file extension. A CATError raised on
 * either route is flattened into a plain-text body listing every message in its chain.
 */
using System;
using java.io;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.services.document;
using com.quavanex.catjsystem.catjsyhttp;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
    public class PPRWSDownloadServlet : CATServlet
    {
        /**
         * Trace object.
         */
        private static CATIMonitor _trace = CATMonitorManager.getMonitor("PPRWSDownloadServlet");

        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            string s_portalUID = iRequest.getParameter("PortalUID");
            if (_trace.isTracing(1))
                _trace.traceText("PPRWSDownloadServlet s_portalUID=" + s_portalUID);
            // When both "PortalUID" and "URL" are absent, nothing is written to the response.
            if (s_portalUID == null)
            {
                /*
                * Compatibility V1 url
                */
                string s_url = iRequest.getParameter("URL");
                if (s_url != null)
                {
                    // The URL value is decoded once and then tested. Text in UID format is served
                    // like a PortalUID parameter; anything else is sent to the client as a
                    // redirect target.
                    s_url = EncodeDecodeString.decode(s_url);
                    if (_trace.isTracing(1))
                        _trace.traceText(">>>>>>>>>>><<<<<<<<<, PPRWSDownloadServlet s_url=" + s_url);
                    if (PortalUID.isUIDFormat(s_url))
                        extractFromPortalUID(iSession, PortalUID.getPortalUID(s_url), iRequest);
                    else
                        iRequest.sendRedirect(s_url);
                }
            }
            else
                extractFromPortalUID(iSession, PortalUID.getPortalUID(EncodeDecodeString.decode(s_portalUID)), iRequest);

        }

        private void extractFromPortalUID(CATSession iSession,
                                                PortalUID current_uid,
                                                CATServletRequest iRequest)
        {
            // A null UID, such as one from unparseable text, ends the request with only a trace
            // line and no body.
            if (current_uid == null)
            {
                _trace.traceText("PPRWSDownloadServlet error uid is null");
                return;
            }

            try
            {

                string adaptername = current_uid.getAdapter();
                // The model is chosen by adapter name; a null model leaves the response empty.
                LORDELORDocumentFileOpenIF docModel = LORDELORDocumentServices.getDocumentFileOpenModel(iSession, adaptername);
                if (_trace.isTracing(1))
                    _trace.traceText("PPRWSDownloadServlet docModel=" + docModel);
                if (docModel != null)
                {
                    // The URL route is taken when the model asks for it or the adapter name equals
                    // the fixed literal, even if useURL returns false for that name. A null
                    // documentURL on this route falls through to the end without writing a body.
                    if (docModel.useURL(iSession, current_uid) ||
                        "ENOVIA".Equals(adaptername))
                    {
                        string documentURL = docModel.getDocumentURL(iSession, current_uid);
                        if (_trace.isTracing(1))
                            _trace.traceText("PPRWSDownloadServlet by URL=" + documentURL);
                        if (documentURL != null)
                        {
                            HttpConnection connection = new HttpConnection();
                            if (_trace.isTracing(1))
                                _trace.traceText("connection.getResponseCode()=" + connection.getResponseStatusText());
                            InputStream @in = connection.getURLInputStream(documentURL);
                            // Length and type are copied from the remote response so the client
                            // receives the same headers; the length is narrowed from its returned
                            // type to int.
                            iRequest.setContentLength((int)connection.getResponseContentLength());
                            iRequest.setContentType(connection.getResponseContentType());
                            OutputStream @out = iRequest.getOutput();
                            // 0x4000 is a 16384-byte buffer. Chunks are copied until read returns
                            // 0 or a negative end-of-stream value.
                            sbyte[] datas = new sbyte[0x4000];
                            while (true)
                            {
                                int n = @in.read(datas);
                                if (n <= 0)
                                    break;
                                @out.write(datas, 0, n);
                            }
                            // Both streams are closed after the copy, and the return skips the
                            // trailing code.
                            @in.close();
                            @out.close();
                            return;
                        }
                    }
                    else
                    {
                        // The whole document arrives as one in-memory array; no third argument is
                        // supplied.
                        sbyte[] toSend = docModel.getDocumentStream(iSession, current_uid, null);
                        if (toSend != null)
                        {
                            if (_trace.isTracing(1))
                                _trace.traceText("PPRWSDownloadServlet size=" + toSend.Length);
                            iRequest.setContentLength(toSend.Length);
                            /*
                             * Get MIME type by file extension
                             */
                            string extension = current_uid.getExtension();
                            // The extension is lowercased, so "PDF" matches "pdf". For a null or
                            // unlisted extension no content type is set; only the length is.
                            if (extension != null)
                            {
                                extension = extension.ToLower();
                                /*
                                 * similar to http.types
                                */
                                if (extension.Equals("xls"))
                                    iRequest.setContentType("application/vnd.ms-excel");
                                else if (extension.Equals("ppt"))
                                    iRequest.setContentType("application/vnd.ms-powerpoint");
                                else if (extension.Equals("doc"))
                                    iRequest.setContentType("application/msword");
                                else if (extension.Equals("gif"))
                                    iRequest.setContentType("image/gif");
                                else if (extension.Equals("pdf"))
                                    iRequest.setContentType("application/pdf");
                                else if (extension.Equals("html"))
                                    iRequest.setContentType("text/html");
                                else if (extension.Equals("htm"))
                                    iRequest.setContentType("text/html");
                                else if (extension.Equals("mht"))
                                    iRequest.setContentType("message/rfc822");
                                else if (extension.Equals("tiff"))
                                    iRequest.setContentType("image/tiff");
                                else if (extension.Equals("tif"))
                                    iRequest.setContentType("image/tiff");
                                else if (extension.Equals("bmp"))
                                    iRequest.setContentType("image/bmp");
                                else if (extension.Equals("jpg"))
                                    iRequest.setContentType("image/jpeg");
                                else if (extension.StartsWith("xml", StringComparison.Ordinal))
                                    iRequest.setContentType("text/xml");
                                else if (extension.StartsWith("txt", StringComparison.Ordinal))
                                    iRequest.setContentType("text/plain");
                            }
                            iRequest.getOutput().write(toSend);
                        }
                        else
                            _trace.traceText("PPRWSDownloadServlet error datas is null for " + current_uid);
                    }
                }
            }
            catch (CATError cate)
            {
                // The chain is walked through getFatherError until it reaches null or a cause that
                // is not a CATError. For example, an outer error wrapping an inner one produces
                // "outer\ninner\n". Exceptions other than CATError are not caught here.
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
                // The full exception is traced after the message body has been written.
                _trace.traceException("PPRWSDownloadServlet.extractFromPortalUID(" + current_uid + ")", cate);
            }
            return;
        }

    }
}
