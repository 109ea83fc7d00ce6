/*
 * Sets up the SSO servlet once per process and answers each POSTed XML request. The static
 * constructor registers the element classes of the request and response documents, loads the
 * SSOConfig properties file, and creates the crypt and optional directory implementations by class
 * name. initOK records whether all of that worked. request reads the request document and
 * dispatches on its Type under a lock shared with the other SSO clients. getSetting resolves every
 * setting the same way, and getLtpaTokenFromUserPassword turns a user and password into the
 * LtpaToken cookie of the application server's login.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjsystem.catjsyxmlapp;
using java.io;
using java.lang;
using java.util;
using System;

namespace com.quavanex.plmsecssojclient.wasimpl
{
    /// <summary>
    /// The request half of SSOWASClientServlet ("SSOWASClientServlet"): a POST whose body is a request
    /// &lt;SSORequest&gt;&lt;Type&gt;login|check|isauthorised|getappliinfo&lt;/Type&gt;&lt;Token&gt;...&lt;/Token&gt;
    /// &lt;ApplicationName&gt;...&lt;/ApplicationName&gt;&lt;ApplicationInfo&gt;...&lt;/ApplicationInfo&gt;&lt;/SSORequest&gt;
    /// is answered &lt;SSOResponse&gt;&lt;Status&gt;0|1&lt;/Status&gt;&lt;Token&gt;...&lt;/Token&gt;&lt;Message&gt;...&lt;/Message&gt;&lt;/SSOResponse&gt;.
    /// Its settings come from the repository SSOConfig (resources/settings/SSOConfig.CATSettings), else
    /// the environment: CATLoginCryptImpl (the CryptInterface of the tokens), CATLoginDirectoryAccessImpl
    /// (a DirectoryAccessInterface: getappliinfo then asks it, the R13 repository), CATLoginServletHost,
    /// CATLoginServletPort and CATLoginServletURI (the application server's login), CATLoginServletDebug,
    /// CATLoginSecurityManagerCredential.
    /// </summary>
    public partial class SSOWASClientServlet
    {
        /// <summary>
        /// Its value, when not blank after trimming, is the class name of the
        /// DirectoryAccessInterface created in the static constructor; a blank value leaves dirac
        /// unset and R13Repository unchanged.
        /// </summary>
        private const string propCATLoginDirectoryAccessImpl = "CATLoginDirectoryAccessImpl";

        /// <summary>
        /// Used for cryptBlackBox only when neither the SSOConfig file nor the environment sets
        /// CATLoginCryptImpl.
        /// </summary>
        private const string defaultCATLoginCryptImpl = "com.quavanex.catjsystem.catjsysso.CATLoginCrypt";

        /// <summary>
        /// The XML element maps are built before the try block, so they exist even when loading the
        /// settings fails.
        /// </summary>
        static SSOWASClientServlet()
        {
            // A path relative to CATInstallPath; when searchFile finds no file, ssoProp stays
            // empty and every getSetting falls back to the environment.
            ssoServletFileLocation = "resources" + java.io.File.separator + "settings" + java.io.File.separator + "SSOConfig.CATSettings";
            trace = CATTrace.getTrace("SSOWASClientServlet");
            _xmlrequest = new CATXmlApplication();
            // readXmlStream builds one instance of the mapped class per element, so a well-formed
            // request's root SSORequest comes back as a Req, which request casts to.
            _xmlrequest.addElement("SSORequest", java.lang.Class.FromType(typeof(Req)));
            _xmlrequest.addElement("Type", java.lang.Class.FromType(typeof(Typ)));
            _xmlrequest.addElement("Token", java.lang.Class.FromType(typeof(Tok)));
            _xmlrequest.addElement("ApplicationName", java.lang.Class.FromType(typeof(ApN)));
            _xmlrequest.addElement("ApplicationInfo", java.lang.Class.FromType(typeof(ApI)));
            _xmlrequest.addElement("Message", java.lang.Class.FromType(typeof(Msg)));
            _xmlresponse = new CATXmlApplication();
            _xmlresponse.addElement("SSOResponse", java.lang.Class.FromType(typeof(Res)));
            _xmlresponse.addElement("Status", java.lang.Class.FromType(typeof(Sta)));
            _xmlresponse.addElement("Token", java.lang.Class.FromType(typeof(Tor)));
            _xmlresponse.addElement("Message", java.lang.Class.FromType(typeof(Msr)));
            try
            {
                ssoProp = new Properties();
                java.io.File file = CATUtilities.searchFile(CATSession.getCurrentSession().getEnv().getValue("CATInstallPath", null), ssoServletFileLocation);
                if (file != null)
                {
                    InputStream input = new FileInputStream(file);
                    // The finally closes the stream even when load throws; that exception then
                    // reaches the catch below and leaves initOK false.
                    try
                    {
                        ssoProp.load(input);
                    }
                    finally
                    {
                        input.close();
                    }
                }
                // Only "true" after trimming, in any case, turns debug on; any other value, such
                // as "yes", leaves it off.
                debug = getSetting(propCATLoginServletDebug, "false").Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                valCATLoginSecurityManagerCredential = getSetting(propCATLoginSecurityManagerCredential, "");
                // The class is loaded by name and created with its no-argument constructor; a
                // missing class or one that is not a CryptInterface throws here and is caught
                // below.
                cryptBlackBox = (CryptInterface)java.lang.Class.forName(getSetting(propCATLoginCryptImpl, defaultCATLoginCryptImpl).Trim()).newInstance();
                string directory = getSetting(propCATLoginDirectoryAccessImpl, "").Trim();
                if (directory.Length > 0)
                {
                    dirac = (DirectoryAccessInterface)java.lang.Class.forName(directory).newInstance();
                    R13Repository = true;
                }
                // Reached only after every step above succeeded, so any failure leaves initOK
                // false and every request is answered with status 1.
                initOK = true;
            }
            catch (System.Exception e)
            {
                // The exception is traced rather than rethrown, because an exception escaping a
                // static constructor would make the whole type unusable.
                trace.printStackTrace(e);
                initOK = false;
            }
        }

        /// <summary>The value of the repository SSOConfig, else of the environment, else the default.</summary>
        private static string getSetting(string iName, string iDefault)
        {
            // The file's value wins whenever the key is present, even when it is empty, since only
            // a null falls through to the environment.
            string value = ssoProp.getProperty(iName);
            return (value != null) ? value : CATSession.getCurrentSession().getEnv().getValue(iName, iDefault);
        }

        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            // The response skeleton is built before the init check, so every branch, including the
            // uninitialised one, can fill the Sta, Tor and Msr children through sendResponse.
            Res res = new Res(null);
            res.addChild(new Sta(res));
            res.addChild(new Tor(res));
            res.addChild(new Msr(res));
            iRequest.setCache(false);
            iRequest.setContentType("text/xml; charset=UTF-8");
            if (!initOK)
            {
                sendResponse(iRequest, res, "1", "", "SSO login servlet not initialised");
                return;
            }
            // The body is decoded as UTF-8 and parsed with the request element map; a root other
            // than SSORequest fails the cast.
            Req req = (Req)_xmlrequest.readXmlStream(new InputStreamReader(iRequest.getInput(), "UTF-8"));
            // A request without a Token is normalised to "", so the handlers and the unknown-type
            // answer echo an empty token rather than null.
            if (req._token == null)
                req._token = "";
            if (debug)
            {
                // The token is left out of the debug trace.
                trace.println("Request " + req._type + " " + req._applicationName + " " + req._applicationInfo);
            }
            // One exchange at a time through the SSO clients (SSOWASClientServlet2 alike), whose handlers are process-wide.
            lock (typeof(com.quavanex.plmsecssojclient.SecuritySSOJClientImpl))
                if (xLogin.Equals(req._type))
                    login(iRequest, req, res);
                else if (xCheck.Equals(req._type))
                    check(iRequest, req, res);
                else if (xIsAuthorised.Equals(req._type))
                    isAuthorized(iRequest, req, res);
                else if (xGetAppliInfo.Equals(req._type))
                    getAppliInfo(iRequest, req, res);
                else
                    sendResponse(iRequest, res, "1", req._token, "Unknown request " + req._type);
        }

        /// <summary>
        /// Logs the user in at the application server's login (CATLoginServletHost, CATLoginServletPort,
        /// CATLoginServletURI) with his Basic credentials: "LtpaToken=..." of the cookie it sets, null
        /// when it refuses him.
        /// </summary>
        private string getLtpaTokenFromUserPassword(string user, string password)
        {
            string url = "http://" + getSetting(propCATLoginServletHost, "127.0.0.1") + ":" + getSetting(propCATLoginServletPort, "9080") + getSetting(propCATLoginServletRootURI, "/login");
            java.net.HttpURLConnection connection = (java.net.HttpURLConnection)new java.net.URL(url).openConnection();
            // The pair "user:password" is encoded as UTF-8 bytes, then as base64.
            connection.setRequestProperty("Authorization", "Basic " + com.quavanex.catjsystem.catjsyxmlparser.Util.base64(com.ms.vjsharp.lang.StringImpl.getBytes(user + ":" + password, "UTF-8")));
            // getResponseCode sends the request; any status other than 200, including a redirect,
            // counts as a refusal, and an IOException propagates to the caller.
            if (connection.getResponseCode() != java.net.HttpURLConnection.HTTP_OK)
            {
                if (debug)
                    trace.println("Login refused for " + user + ": " + connection.getResponseCode());
                return null;
            }
            string cookies = connection.getHeaderField("Set-Cookie");
            if (cookies != null)
            {
                // The header value is split on commas, and only the name=value part of each piece,
                // before its first ';', is tested.
                string[] parts = cookies.Split(',');
                for (int i = 0; i < parts.Length; i++)
                {
                    // For "LtpaToken=T1; Path=/, JSESSIONID=J2", the first piece yields
                    // "LtpaToken=T1", which is returned.
                    string cookie = parts[i].Split(';')[0].Trim();
                    if (cookie.StartsWith("LtpaToken="))
                        return cookie;
                }
            }
            // No Set-Cookie header, or no LtpaToken cookie in it, gives null, the same as a
            // refusal.
            return null;
        }
    }
}
