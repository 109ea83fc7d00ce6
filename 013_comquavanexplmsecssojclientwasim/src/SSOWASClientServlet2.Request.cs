using com.quavanex.catjsystem;
using com.quavanex.plmsecssojclient.plmsecssojclientinterfaces;
using System;

namespace com.quavanex.plmsecssojclient.wasimpl
{
    /// <summary>
    /// The request half of SSOWASClientServlet2 ("SSOWASClientServlet2"), a browser's SSO sign-on: a
    /// request with Basic credentials is authenticated by the SSO client (SecuritySSOWasClientImpl)
    /// through the SSO server and the application server's login, and answered with the user's name
    /// and the LtpaToken cookie the client holds; a request with the LtpaToken cookie (or a session
    /// token) is answered with the token's user. Any other request, or one that authenticates nobody,
    /// is challenged: 401 with "WWW-Authenticate: Basic".
    /// </summary>
    public partial class SSOWASClientServlet2
    {
        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            string authorization = iRequest.getHeader("Authorization");
            bool basic = authorization != null && authorization.StartsWith("Basic ");
            string user = "";
            // One sign-on at a time: while it lives, a client answers the challenges and filters the
            // cookies of every exchange of the process (CATLogin, CATCookieFilterManager).
            if (basic || getLtpaToken() != null)
                lock (typeof(com.quavanex.plmsecssojclient.SecuritySSOJClientImpl))
                {
                    SecuritySSOIJClient client = new SecuritySSOWasClientImpl();
                    try
                    {
                        if (basic)
                        {
                            string pair = System.Text.Encoding.UTF8.GetString((byte[])(System.Array)com.quavanex.catjsystem.catjsyxmlparser.Util.base64(authorization.Substring(6).Trim()));
                            int colon = pair.IndexOf(':');
                            client.authenticate((colon < 0) ? pair : pair.Substring(0, colon), (colon < 0) ? "" : pair.Substring(colon + 1));
                        }
                        user = client.getAuthenticatedUsername();
                        if (user != null && !user.Equals(""))
                        {
                            string[] cookies = client.filterCookies(new string[] { "Send" });
                            for (int i = 1; i < cookies.Length; i++)
                                if (cookies[i].StartsWith("LtpaToken="))
                                    iRequest.setHeader("Set-Cookie", cookies[i] + getCookieAttributes(iSession));
                        }
                    }
                    finally
                    {
                        client.dispose();
                    }
                }
            iRequest.setCache(false);
            iRequest.setContentType("text/plain; charset=UTF-8");
            if (user == null || user.Equals(""))
            {
                iRequest.setHeader("WWW-Authenticate", "Basic realm=\"SSO\"");
                iRequest.sendError(401);
                return;
            }
            java.io.PrintWriter output = iRequest.getWriter();
            output.print(user);
            output.flush();
        }

        /// <summary>
        /// The attributes of the LtpaToken cookie: Domain, Path, Secure, Max-Age and Version from the
        /// settings CATLoginCookieDomain, CATLoginCookiePath, CATLoginCookieSecure ("true"),
        /// CATLoginCookieMaxAge and CATLoginCookieVersion of the repository SSOConfig (the CATSSOConfig
        /// page), else the environment; each left out when unset.
        /// </summary>
        private static string getCookieAttributes(CATSession iSession)
        {
            CATSetting settings = new CATSetting(iSession.getEnv(), true);
            string attributes = "";
            foreach (string name in new string[] { "Domain", "Path", "Secure", "MaxAge", "Version" })
            {
                string value = settings.getString("SSOConfig", "CATLoginCookie" + name, iSession.getEnv().getValue("CATLoginCookie" + name, "")).Trim();
                if (name.Equals("Secure"))
                    attributes += value.Equals("true", StringComparison.OrdinalIgnoreCase) ? "; Secure" : "";
                else if (value.Length > 0)
                    attributes += "; " + (name.Equals("MaxAge") ? "Max-Age" : name) + "=" + value;
            }
            return attributes;
        }
    }
}
