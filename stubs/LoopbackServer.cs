// Shared by the stand-ins of stubs/ (their projects compile this file with their own): an HTTP server
// on 127.0.0.1 only, on the port given (0: a free port), that hands each request to its Handle on a
// pool thread until it is disposed.
using System;
using System.Net;
using System.Threading;

namespace Stubs
{
    public abstract class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public int Port { get; }
        /// <summary>The base URL a client is given; the endpoints lie under it.</summary>
        public string BaseUrl => "http://127.0.0.1:" + Port;

        protected LoopbackServer(int port)
        {
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener.Prefixes.Add(BaseUrl + "/");
        }

        /// <summary>Starts listening, once the server's own fields are set.</summary>
        protected void Start(string name)
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = name }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        protected abstract void Handle(HttpListenerContext context);

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }
    }
}
