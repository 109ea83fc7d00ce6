// Stand-in of the JalvoVan PDM server, which can't be had: an HTTP server on 127.0.0.1 that answers
// the SOAP calls of part 019's embedded-scripts client (object "SmartESEngine": CreateContext,
// Execute, ReleaseContext) over the data of a JSON file (PdmData.cs), its multipart file upload and
// the download of the files scripts put out. Start: JalvoVanServer <port> [folder] [data file].
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace JalvoVan.Server
{
    public sealed class JalvoVanServer : Stubs.LoopbackServer
    {
        public const string EmbeddedScriptsPath = "/jalvovan/api/embeddedscripts/1.0/Default.asp";
        public const string UploadPath = "/jalvovan/api/upload/1.0/Default.asp";

        private readonly ScriptEngine scripts;
        private readonly UploadStore uploads;
        private readonly Downloads downloads;


        /// <summary>
        /// Listens on 127.0.0.1:port (0: a free port); uploaded files go to folder (null: a new temp folder), files for
        /// download to its "download" folder; scripts see the classes and objects of the data file (null: none).
        /// </summary>
        public JalvoVanServer(int port, string folder = null, string dataFile = null) : base(port)
        {
            folder ??= Path.Combine(Path.GetTempPath(), "jalvovanserver-" + Port + "-" + Environment.ProcessId);
            uploads = new UploadStore(folder);
            downloads = new Downloads(Path.Combine(folder, "download"), BaseUrl);
            scripts = new ScriptEngine(uploads, PdmData.Load(dataFile), downloads);
            Start("JalvoVanServer");
        }

        protected override void Handle(HttpListenerContext context)
        {
            try
            {
                var request = context.Request;
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                string path = request.Url.AbsolutePath;
                SoapAnswer answer;
                if (request.HttpMethod == "GET" && path.StartsWith(Downloads.UrlPath, StringComparison.Ordinal))
                {
                    Download(context.Response, Uri.UnescapeDataString(path.Substring(Downloads.UrlPath.Length)));
                    return;
                }
                if (request.HttpMethod != "POST")
                    answer = SoapAnswer.Fault(405, SoapMessages.FaultClient, "Only POST is served here.");
                else if (path.Equals(EmbeddedScriptsPath, StringComparison.OrdinalIgnoreCase))
                    answer = scripts.Call(request.Headers["SOAPAction"], body);
                else if (path.Equals(UploadPath, StringComparison.OrdinalIgnoreCase))
                    answer = uploads.Upload(request.ContentType, body);
                else
                    answer = SoapAnswer.Fault(404, SoapMessages.FaultClient, "No service at " + path + ".");
                Send(context.Response, answer);
            }
            catch (Exception e)
            {
                try { Send(context.Response, SoapAnswer.Fault(500, SoapMessages.FaultServer, e.Message)); } catch (Exception) { }
            }
        }

        /// <summary>A file put in a download location: "&lt;location&gt;/&lt;file name&gt;".</summary>
        private void Download(HttpListenerResponse response, string name)
        {
            string root = Path.GetFullPath(downloads.Folder) + Path.DirectorySeparatorChar;
            string file = Path.GetFullPath(Path.Combine(root, name));
            byte[] bytes = file.StartsWith(root, StringComparison.Ordinal) && File.Exists(file) ? File.ReadAllBytes(file) : null;
            response.StatusCode = bytes == null ? 404 : 200;
            response.ContentType = "application/octet-stream";
            bytes ??= System.Text.Encoding.UTF8.GetBytes("No file " + name + " to download.");
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        private static void Send(HttpListenerResponse response, SoapAnswer answer)
        {
            byte[] bytes = new System.Text.UTF8Encoding(false).GetBytes(answer.Xml);
            response.StatusCode = answer.Status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        /// <summary>JalvoVanServer &lt;port&gt; [folder for uploaded files] [data file]: serves until Ctrl+C or the process is ended.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port) || port < 0)
            {
                Console.Error.WriteLine("usage: JalvoVanServer <port> [folder for uploaded files] [data file (JSON)]");
                return 2;
            }
            using var server = new JalvoVanServer(port, args.Length > 1 ? args[1] : null, args.Length > 2 ? args[2] : null);
            Console.WriteLine("JalvoVan stand-in server listening on " + server.BaseUrl
                + " (embedded scripts: " + server.BaseUrl + EmbeddedScriptsPath + ", upload: " + server.BaseUrl + UploadPath + ")");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            return 0;
        }
    }
}
