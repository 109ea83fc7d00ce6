// Stand-in of the application server's login that issues and checks LTPA tokens (the WebSphere login
// behind parts 012 and 013), which can't be had: an HTTP server on 127.0.0.1 whose every path is the
// protected login resource. A request with Basic credentials of a user of the users file ("user=password"
// lines, read at each login) is answered 200 with the user's name and a new token as the cookie
// "LtpaToken"; a request with the cookie LtpaToken of a token it issued is answered 200 with the token's
// user; any other request is challenged: 401 with "WWW-Authenticate: Basic realm=...".
// Start: LtpaLogin <port> <users file>.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Ltpa.Login
{
    public sealed class LtpaLogin : Stubs.LoopbackServer
    {
        public const string CookieName = "LtpaToken";
        public const string Realm = "LTPA";

        private readonly string usersFile;
        private readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();


        /// <summary>Listens on 127.0.0.1:port (0: a free port), logging in the users of usersFile.</summary>
        public LtpaLogin(int port, string usersFile) : base(port)
        {
            this.usersFile = Path.GetFullPath(usersFile);
            Start("LtpaLogin");
        }

        protected override void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string user = null;
                string authorization = context.Request.Headers["Authorization"];
                if (authorization != null)
                {
                    user = Login(authorization);
                    if (user != null)
                    {
                        string token = NewToken();
                        tokens[token] = user;
                        response.Headers.Add("Set-Cookie", CookieName + "=" + token + "; Path=/");
                    }
                }
                else
                {
                    string token = TokenOf(context.Request.Headers["Cookie"]);
                    if (token != null)
                        tokens.TryGetValue(token, out user);
                }
                if (user == null)
                {
                    response.Headers.Add("WWW-Authenticate", "Basic realm=\"" + Realm + "\"");
                    Send(response, 401, "Authentication required");
                }
                else
                    Send(response, 200, user);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("LtpaLogin: " + e);
                try { response.Abort(); } catch (Exception) { }
            }
        }

        /// <summary>The user of "Basic base64(user:password)" when the users file holds that pair, else null.</summary>
        private string Login(string authorization)
        {
            if (!authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return null;
            string pair;
            try { pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim())); }
            catch (FormatException) { return null; }
            int colon = pair.IndexOf(':');
            if (colon < 0)
                return null;
            string user = pair.Substring(0, colon), password = pair.Substring(colon + 1);
            return Users().TryGetValue(user, out string expected) && expected == password ? user : null;
        }

        /// <summary>The value of the first cookie LtpaToken of a Cookie header ("a=1; LtpaToken=v;Path=/"), else null.</summary>
        private static string TokenOf(string cookieHeader)
        {
            if (cookieHeader == null)
                return null;
            foreach (string part in cookieHeader.Split(';', ','))
            {
                string cookie = part.Trim();
                if (cookie.StartsWith(CookieName + "=", StringComparison.Ordinal))
                    return cookie.Substring(CookieName.Length + 1);
            }
            return null;
        }

        private static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24));

        /// <summary>The users file: "user=password" a line, blank lines and '#' lines skipped.</summary>
        private Dictionary<string, string> Users()
        {
            var users = new Dictionary<string, string>();
            foreach (string raw in File.ReadAllLines(usersFile))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#") || eq <= 0)
                    continue;
                users[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
            }
            return users;
        }

        private static void Send(HttpListenerResponse response, int status, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = "text/plain; charset=utf-8";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out int port) || !File.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: LtpaLogin <port> <users file>   (the users file holds user=password lines)");
                return 2;
            }
            using var login = new LtpaLogin(port, args[1]);
            Console.WriteLine("LtpaLogin: " + login.BaseUrl + "/ logging in the users of " + login.usersFile);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            return 0;
        }
    }
}
