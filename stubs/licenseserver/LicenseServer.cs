// Stand-in of the licence server that the portal's licence manager (catjsylm.CATLM) asks, which
// can't be had: an HTTP server on 127.0.0.1 that lists the products named in a products file
// (GET /products, one name a line) and answers every authorization request
// (GET /authorize?user=..&product=.. or &framework=..&level=..) with "REFUSED": it grants nothing.
// Start: LicenseServer <port> <products file>   (port 0: a free port, printed at start).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Licenses.Server
{
    public sealed class LicenseServer : Stubs.LoopbackServer
    {
        private readonly string productsFile;

        public LicenseServer(int port, string productsFile) : base(port)
        {
            this.productsFile = productsFile;
            Start("LicenseServer");
        }

        protected override void Handle(HttpListenerContext context)
        {
            string text;
            int status = 200;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/products":
                    // The products file is read at each request: one product name a line.
                    var names = new StringBuilder();
                    if (File.Exists(productsFile))
                        foreach (string line in File.ReadAllLines(productsFile))
                            if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                                names.Append(line.Trim()).Append('\n');
                    text = names.ToString();
                    break;
                case "/authorize":
                    text = "REFUSED";
                    Console.WriteLine("refused " + context.Request.Url.Query);
                    break;
                default:
                    status = 404;
                    text = "unknown request";
                    break;
            }
            byte[] data = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: LicenseServer <port> <products file>");
                return 2;
            }
            using var server = new LicenseServer(int.Parse(args[0]), args[1]);
            Console.WriteLine("License server on 127.0.0.1:" + server.Port + " (refuses every licence)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
