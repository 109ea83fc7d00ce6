/*
 * Starts a real servlet server for each test, with an HTTP client aimed at it. The constructor
 * points the CATInstallPath environment variable at a fresh temporary folder followed by the test
 * assembly's folder, picks a free loopback port, starts the manager there and sets the client's
 * base address; Dispose stops the manager and restores the variable. Write puts resource files in
 * the temporary folder, Get and Post send requests through the client, and Session records the
 * session that the manager serves one request with.
 */
using com.quavanex.catjsystem;

namespace Enterprise.Tests
{
    /// <summary>
    /// A running portal for a test: the servlet server on a free port of 127.0.0.1, with the
    /// test's own resources folder before the program's, and a browser (cookies kept).
    /// </summary>
    public sealed class Portal : System.IDisposable
    {
        public readonly string Root;
        public readonly CATServletManager Manager;
        public readonly System.Net.Http.HttpClient Browser;
        private readonly string _oldInstallPath;

        public Portal()
        {
            Root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "portal-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Root);
            _oldInstallPath = System.Environment.GetEnvironmentVariable("CATInstallPath");
            System.Environment.SetEnvironmentVariable("CATInstallPath", Root + ";" + System.AppContext.BaseDirectory);
            // Binding port 0 lets the OS choose a free port; the probe is stopped at once so the
            // manager can bind that same port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            Manager = new CATServletManager(port);
            Manager.start();
            // Redirect answers come back to the caller unfollowed, and the cookie container
            // carries the session cookie from one request to the next.
            Browser = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { CookieContainer = new System.Net.CookieContainer(), AllowAutoRedirect = false });
            Browser.BaseAddress = new System.Uri("http://127.0.0.1:" + port + "/");
        }

        /// <summary>Writes a file of the test's resources, e.g. "resources/dialog/X.XMLDlg".</summary>
        public void Write(string relativePath, string text)
        {
            string path = System.IO.Path.Combine(Root, relativePath);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
        }

        public string Get(string uri) => Browser.GetStringAsync(uri).Result;

        public string Post(string uri, params string[] nameValues)
        {
            var form = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
            // Arguments pair up as name, value, name, value; an odd trailing name has no value and
            // is dropped.
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                form.Add(new System.Collections.Generic.KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            var answer = Browser.PostAsync(uri, new System.Net.Http.FormUrlEncodedContent(form)).Result;
            return answer.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The browser's session, as the servlet manager serves its requests.</summary>
        public CATSession Session()
        {
            // The listener is registered on the manager class only for one GET of the start page
            // and is removed in finally, so only that request's session is kept.
            var listener = new SessionListener();
            CATServletManager.addRequestListener(listener);
            try { Get("portal"); }
            finally { CATServletManager.removeRequestListener(listener); }
            return listener.Session;
        }

        private sealed class SessionListener : CATRequestListener
        {
            public CATSession Session;
            public void requestServed(string iServlet, string iPathInfo, CATSession iSession, CATServletRequest iRequest) => Session = iSession;
        }

        public void Dispose()
        {
            Manager.stop();
            Browser.Dispose();
            // Restores the value read at construction; when it was unset, passing null removes the
            // variable again.
            System.Environment.SetEnvironmentVariable("CATInstallPath", _oldInstallPath);
        }
    }
}
