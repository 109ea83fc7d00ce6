/*
 * Handles single sign-on requests over XML: a login that turns an encrypted "user|password" pair
 * into an LTPA token, a check that the token's user matches the user named in the request, an
 * authorization test for an application, and a lookup of one item of per-application data. The
 * nested Typ, Tok, ApN, ApI and Msg handlers store incoming element text into a Req. The Sta, Tor
 * and Msr handlers read the answer values back out of a Res. Each operation derives the LTPA token
 * from Req._token, asks an SSO client which user that token authenticates, and ends in
 * sendResponse with status "0" for success or "1" for failure. The client lives in _client and is
 * created on demand. Because getUserFromLtpa disposes it, later steps get a new one from
 * getSSOClient.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyhttp;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjwsinfra;
using com.quavanex.plmsecssobase;
using com.quavanex.plmsecssojclient.plmsecssojclientinterfaces;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;
using System;

namespace com.quavanex.plmsecssojclient.wasimpl
{
    using IOException = java.io.IOException;

    [JavaInterfaces("2;com/quavanex/catjsystem/catjsyhttp/ISerializable;com/quavanex/catjsystem/catjsyhttp/IDeserializable;")]
    public partial class SSOWASClientServlet : CATServlet, ISerializable, IDeserializable
    {
        [JavaFlags(8)]
        public static CATXmlApplication _xmlrequest;

        /// <summary>
        /// Writes each Res to the caller's writer in sendResponse; being static, it is shared by
        /// every servlet instance.
        /// </summary>
        [JavaFlags(8)]
        public static CATXmlApplication _xmlresponse;

        /// <summary>
        /// Receives the OK/KO lines of every operation; some progress lines are written only when
        /// debug is set.
        /// </summary>
        private static CATTrace trace;

        /// <summary>
        /// Request type values naming the four operations served by login, check, isAuthorized and
        /// getAppliInfo.
        /// </summary>
        private const string xLogin = "login";

        private const string xCheck = "check";

        private const string xIsAuthorised = "isauthorised";

        private const string xGetAppliInfo = "getappliinfo";

        /// <summary>
        /// Separator between user and password, and between an info name and its value, inside
        /// decrypted strings; the methods below use the literal "|" directly.
        /// </summary>
        private const string xPipe = "|";

        private const string idcookie = "3DCOMTOKEN";

        /// <summary>
        /// Encrypts every token and application-data string sent back and decrypts those received;
        /// static, so one instance serves all requests.
        /// </summary>
        private static CryptInterface cryptBlackBox;

        private static Properties ssoProp;

        private static readonly string ssoServletFileLocation;

        /// <summary>
        /// Property names for the crypt implementation, debugging, the security manager credential
        /// and the servlet's host, port and URI.
        /// </summary>
        private const string propCATLoginCryptImpl = "CATLoginCryptImpl";

        private const string propCATLoginServletDebug = "CATLoginServletDebug";

        private const string propCATLoginSecurityManagerCredential = "CATLoginSecurityManagerCredential";

        private const string propCATLoginServletHost = "CATLoginServletHost";

        private const string propCATLoginServletPort = "CATLoginServletPort";

        private const string propCATLoginServletRootURI = "CATLoginServletURI";

        /// <summary>
        /// Passed unchanged as the last argument to the directory's getApplicationInfo in
        /// getAppliInfoR13.
        /// </summary>
        private static string valCATLoginSecurityManagerCredential;

        private static bool initOK;

        /// <summary>
        /// When true, isAuthorized and getAppliInfoR13 write extra progress lines to trace.
        /// </summary>
        private static bool debug;

        private static bool internaldebug;

        /// <summary>
        /// Used only by getAppliInfoR13, both for the authorization test and for the data lookup;
        /// it reports refusal by throwing DirectoryAccessException.
        /// </summary>
        private static DirectoryAccessInterface dirac;

        /// <summary>
        /// When true, getAppliInfo hands the whole request to the directory-based getAppliInfoR13
        /// instead of the SSO client path.
        /// </summary>
        private static bool R13Repository;

        /// <summary>
        /// Filled, together with _currentToken, by deserialize from an SSOUser element; both start
        /// as empty strings.
        /// </summary>
        private string _currentUser;

        private string _currentToken;

        /// <summary>
        /// Created by getSSOClient and cleared by disposeSSOClient; getUserFromLtpa disposes it
        /// before returning, so the field is null after that call.
        /// </summary>
        private SecuritySSOIJClient _client;

        /// <exception cref="IOException"></exception>
        [JavaFlags(0)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        public void sendResponse(CATServletRequest iRequest, Res res, string s1, string s2, string s3)
        {
            // A null request has no writer, so nothing is sent and res keeps its old values.
            if (iRequest == null)
            {
                return;
            }
            PrintWriter printWriter = iRequest.getWriter();
            // Status "0" means success and "1" failure; s2 is the token returned to the caller,
            // and s3 is either a message or encrypted application data.
            res._status = s1;
            res._token = s2;
            res._message = s3;
            _xmlresponse.writeXml(res, printWriter, null);
            // Closing the writer finishes the response; each operation below sends one response
            // per request.
            printWriter.close();
        }

        private SSOCredential buildSSOCredential(string iToken)
        {
            // Wraps a raw LTPA token string as the credential the SSO client authenticates with;
            // the name and the application type are both the fixed "SSOCredential".
            SSOCredential ssoCredential = new SSOCredential();
            ssoCredential.setCredentialName("SSOCredential");
            ssoCredential.setCredentialApplicationType("SSOCredential");
            ssoCredential.setCredentialValue(iToken);
            return ssoCredential;
        }

        /// <exception cref="IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void login(CATServletRequest iRequest, Req req, Res res)
        {
            // The incoming token decrypts to "user|password", e.g. "u1|pw1" gives user "u1" and
            // password "pw1"; a string without a second field makes nextToken throw.
            StringTokenizer stringTokenizer = new StringTokenizer(cryptBlackBox.uncrypt(req._token), "|");
            string user = stringTokenizer.nextToken("|");
            string password = stringTokenizer.nextToken("|");
            // A null result means the login was refused.
            string ltpaTokenFromUserPassword = this.getLtpaTokenFromUserPassword(user, password);
            if (ltpaTokenFromUserPassword != null)
            {
                // On success the encrypted LTPA token replaces the request token and is sent back
                // as the response token.
                req._token = cryptBlackBox.crypt(ltpaTokenFromUserPassword);
                trace.println("Login OK");
                sendResponse(iRequest, res, "0", req._token, "Login OK");
                return;
            }
            trace.println("KO  !");
            // On failure the caller's encrypted credentials are echoed back with status "1".
            sendResponse(iRequest, res, "1", req._token, "Login KO");
        }

        /// <exception cref="IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void check(CATServletRequest iRequest, Req req, Res res)
        {
            // Both the LTPA token and the user name come from req._token. Success needs the
            // token's authenticated user to equal that name, and an empty user never passes.
            string ltpaTokenFromRequest = this.getLtpaTokenFromRequest(req);
            string usernameFromRequest = this.getUsernameFromRequest(req);
            string userFromLtpa = this.getUserFromLtpa(ltpaTokenFromRequest);
            if (userFromLtpa != null)
            {
                // Example: a decrypted token "u1|LtpaToken=abc" gives name "u1", so the check
                // passes only if that LTPA token authenticates u1.
                if (!userFromLtpa.Equals("") && userFromLtpa.Equals(usernameFromRequest))
                {
                    trace.println("Credential OK");
                    // Only the LTPA token, without the user prefix, is encrypted and returned.
                    sendResponse(iRequest, res, "0", cryptBlackBox.crypt(ltpaTokenFromRequest), "Credential OK");
                    return;
                }
                trace.println("KO  Users don't match!");
                sendResponse(iRequest, res, "1", req._token, "check KO");
                return;
            }
            trace.println("KO  Invalid Ltpa!");
            sendResponse(iRequest, res, "1", req._token, "check KO");
        }

        /// <exception cref="IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void isAuthorized(CATServletRequest iRequest, Req req, Res res)
        {
            // authorized stays false when the token authenticates no user, so that case reaches
            // the KO response below.
            bool authorized = false;
            string user = null;
            if (SSOWASClientServlet.debug)
            {
                trace.println("Call of isAuthorised ...");
            }
            string ltpaTokenFromRequest = this.getLtpaTokenFromRequest(req);
            user = this.getUserFromLtpa(ltpaTokenFromRequest);
            if (user != null)
            {
                SecuritySSOIJClient ssoClient = this.getSSOClient();
                // isAuthorized runs on a fresh client, because getUserFromLtpa disposed the one it
                // used; the request's LTPA token, which that call left in the session, decides.
                authorized = ssoClient.isAuthorized(req._applicationName);
                this.disposeSSOClient();
            }
            else
            {
                trace.println("currentUser unknown !!!!");
            }
            if (authorized)
            {
                sendResponse(iRequest, res, "0", cryptBlackBox.crypt(ltpaTokenFromRequest), "Authorization OK");
                return;
            }
            trace.println("KO  !");
            sendResponse(iRequest, res, "1", req._token, "Authorization KO");
        }

        /// <exception cref="IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void getAppliInfo(CATServletRequest iRequest, Req req, Res res)
        {
            // In R13 mode the directory answers the whole query instead of the SSO client.
            if (SSOWASClientServlet.R13Repository)
            {
                this.getAppliInfoR13(iRequest, req, res);
                return;
            }
            // Stays empty when authorization succeeds but no credential has the requested name;
            // status "0" is then sent with an empty message.
            string appliInfo = "";
            string ltpaTokenFromRequest = this.getLtpaTokenFromRequest(req);
            SecuritySSOIJClient ssoClient = this.getSSOClient();
            string userFromLtpa = this.getUserFromLtpa(ltpaTokenFromRequest);
            bool authorized = ssoClient.isAuthorized(req._applicationName);
            if (userFromLtpa != null)
            {
                if (authorized)
                {
                    // The application's credentials are scanned for the one whose name equals the
                    // requested info name, and the first match ends the loop.
                    SSOCredential[] allCredentialsForApplication = ssoClient.getAllCredentialsForApplication(req._applicationName, "");
                    int i = 0;
                    while (i < allCredentialsForApplication.Length)
                    {
                        if (!allCredentialsForApplication[i].getCredentialName().Equals(req._applicationInfo))
                        {
                            i++;
                            continue;
                        }
                        // The result is the encrypted pair "name|value"; e.g. name "home" with
                        // value "/u/x" becomes crypt("home|/u/x").
                        appliInfo = cryptBlackBox.crypt(new StringBuffer().append(new StringBuffer().append(req._applicationInfo).append("|").ToString()).append(allCredentialsForApplication[i].getCredentialValue()).ToString());
                        break;
                    }
                    this.disposeSSOClient();
                    sendResponse(iRequest, res, "0", cryptBlackBox.crypt(ltpaTokenFromRequest), appliInfo);
                    return;
                }
            }
            // An unknown user or a refused application gives status "1", while the encrypted LTPA
            // token is still returned.
            this.disposeSSOClient();
            sendResponse(iRequest, res, "1", cryptBlackBox.crypt(ltpaTokenFromRequest), "Application data query KO");
        }

        private string getLtpaTokenFromRequest(Req req)
        {
            // Accepts several token shapes. A plain LTPA token comes back as is. Otherwise the
            // token is decrypted when it lacks "LtpaToken", and the result may be the token itself
            // or "user|token", where the part after the pipe is plain or encrypted once more.
            string token = req._token;
            if (token.StartsWith("LtpaToken="))
            {
                return token;
            }
            // A token that contains "LtpaToken" but not at its start skips decryption and goes
            // straight to the pipe split; e.g. "u1|LtpaToken=abc" yields "LtpaToken=abc".
            if (StringImpl.indexOf(token, "LtpaToken") < 0)
            {
                token = cryptBlackBox.uncrypt(token);
            }
            if (token.StartsWith("LtpaToken="))
            {
                return token;
            }
            int pipeIndex = StringImpl.indexOf(token, "|");
            if (pipeIndex != -1)
            {
                string tokenPart = StringImpl.substring(token, pipeIndex + 1);
                if (tokenPart.StartsWith("LtpaToken="))
                {
                    return tokenPart;
                }
                // A part after the pipe that is not a plain LTPA token is treated as encrypted,
                // and its decrypted form is returned without further checks.
                return cryptBlackBox.uncrypt(tokenPart);
            }
            // With no pipe, the result is the bare prefix "LtpaToken=" with an empty value.
            return "LtpaToken=";
        }

        private string getUserFromLtpa(string ltpa)
        {
            // Authenticates with the given token and returns the user name the client reports.
            // Callers treat null as an invalid token.
            SecuritySSOIJClient ssoClient = this.getSSOClient();
            ssoClient.setAuthenticationCredential(this.buildSSOCredential(ltpa));
            string authenticatedUsername = ssoClient.getAuthenticatedUsername();
            this.disposeSSOClient();
            return authenticatedUsername;
        }

        /// <exception cref="com.quavanex.catjsystem.catjsyhttp.TransportException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyhttp/TransportException;")]
        public void deserialize(InputStream stream)
        {
            // Reads one XML element from the stream. Only an SSOUser element updates _currentUser
            // and _currentToken, and any other tag leaves them unchanged.
            Reader reader = new InputStreamReader(stream);
            XmlElement xmlElement = (XmlElement)XmlElement.xmlApplication.readXmlStream(reader);
            if (xmlElement.getTag().Equals("SSOUser"))
            {
                _currentUser = xmlElement.getAttributeValue("user");
                _currentToken = xmlElement.getAttributeValue("token");
            }
        }

        /// <exception cref="com.quavanex.catjsystem.catjsyhttp.TransportException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyhttp/TransportException;")]
        public void serialize(java.io.OutputStream stream)
        {
        }

        /// <exception cref="IOException"></exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void getAppliInfoR13(CATServletRequest iRequest, Req req, Res res)
        {
            // Checks, as check does, that the LTPA token authenticates the user named in the
            // request, then asks dirac to authorize and to fetch the item. A directory failure at
            // either step ends with status "1".
            string usernameFromRequest = this.getUsernameFromRequest(req);
            string ltpaTokenFromRequest = this.getLtpaTokenFromRequest(req);
            string userFromLtpa = this.getUserFromLtpa(ltpaTokenFromRequest);
            if (userFromLtpa == null || userFromLtpa.Equals("") || !userFromLtpa.Equals(usernameFromRequest))
            {
                trace.println("KO  Invalid Ltpa or users don't match!");
                sendResponse(iRequest, res, "1", req._token, "Authorization KO");
                return;
            }
            if (SSOWASClientServlet.debug)
            {
                trace.println("GetAppliInfo: Call of isAuthorised ...");
            }
            try
            {
                // Refusal arrives as a DirectoryAccessException, caught just below.
                SSOWASClientServlet.dirac.isAuthorised(usernameFromRequest, req._applicationName);
            }
            catch (DirectoryAccessException ex)
            {
                trace.println(new StringBuffer().append(new StringBuffer().append("KO ").append(ex).ToString()).append(" !").ToString());
                sendResponse(iRequest, res, "1", req._token, "Authorization KO");
                return;
            }
            if (SSOWASClientServlet.debug)
            {
                trace.println("OK authorisation done");
            }
            // The directory appends the requested value into this buffer.
            StringBuffer stringBuffer = new StringBuffer();
            if (SSOWASClientServlet.debug)
            {
                trace.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("GetAppliInfo: Call of getApplicationInfo for user ").append(usernameFromRequest).ToString()).append(" and attribute ").ToString()).append(req._applicationName).ToString()).append(req._applicationInfo).ToString()).append("...").ToString());
            }
            try
            {
                // The "UNIX" argument and the security manager credential are passed through
                // unchanged, and the value found lands in stringBuffer.
                SSOWASClientServlet.dirac.getApplicationInfo(usernameFromRequest, req._applicationName, "UNIX", req._applicationInfo, stringBuffer, SSOWASClientServlet.valCATLoginSecurityManagerCredential);
                string appliInfo = cryptBlackBox.crypt(new StringBuffer().append(new StringBuffer().append(req._applicationInfo).append("|").ToString()).append(stringBuffer.ToString()).ToString());
                // Unlike the other success paths, this one echoes the request's token as received
                // rather than an encrypted LTPA token.
                sendResponse(iRequest, res, "0", req._token, appliInfo);
            }
            catch (DirectoryAccessException ex2)
            {
                trace.println(new StringBuffer().append(new StringBuffer().append("KO ").append(ex2).ToString()).append(" !").ToString());
                sendResponse(iRequest, res, "1", req._token, "Application data query KO");
                return;
            }
            if (SSOWASClientServlet.debug)
            {
                trace.println("OK done");
            }
        }

        private string getUsernameFromRequest(Req req)
        {
            // The user is the text before the first pipe of the decrypted token, e.g.
            // "u1|LtpaToken=abc" gives "u1". With no pipe the result is null, which never equals
            // an authenticated user in check or getAppliInfoR13.
            string decrypted = cryptBlackBox.uncrypt(req._token);
            int pipeIndex = StringImpl.indexOf(decrypted, "|");
            if (pipeIndex >= 0)
            {
                return StringImpl.substring(decrypted, 0, pipeIndex);
            }
            return null;
        }

        private void disposeSSOClient()
        {
            // An already cleared client is skipped. _client always ends null, so the next
            // getSSOClient creates a new one.
            if (this._client != null)
            {
                this._client.dispose();
            }
            this._client = null;
        }

        private SecuritySSOIJClient getSSOClient()
        {
            // Repeated calls without a dispose in between share one client instance.
            if (this._client == null)
            {
                this._client = new com.quavanex.plmsecssojclient.SecuritySSOJClientImpl();
            }
            return this._client;
        }

        public SSOWASClientServlet()
        {
            // Starts with no user, no token and no client; the client is created on first use.
            _currentUser = "";
            _currentToken = "";
            _client = null;
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Common base of the XML element handlers. Each handler points at the Req it fills or the
        /// Res it reads, and its children go into _children, created on the first addChild.
        /// </summary>
        [JavaInterfaces("1;com/quavanex/catjsystem/catjsyxmlapp/ICATXml;")]
        [JavaFlags(1065)]
        public abstract class Bas : ICATXml
        {
            [JavaFlags(0)]
            public Req _req;

            [JavaFlags(0)]
            public Res _res;

            [JavaFlags(0)]
            public Vector _children;

            public virtual void addChild(ICATXml child)
            {
                if (_children == null)
                {
                    _children = new Vector();
                }
                _children.addElement(child);
            }

            public virtual Enumeration getChildren()
            {
                // Returns null, not an empty enumeration, until a child has been added.
                return (_children != null) ? _children.elements() : null;
            }

            /// <summary>
            /// By default a handler supplies no text and ignores incoming text; each subclass
            /// overrides one of the two.
            /// </summary>
            public virtual string getValue()
            {
                return null;
            }

            public virtual void setValue(string val)
            {
            }

            [JavaFlags(4227076)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            public Bas() 
            {
            }
        }

        [JavaFlags(41)]
        public class Req : Bas
        {
            [JavaFlags(2)]
            public string _type;

            [JavaFlags(2)]
            public string _token;

            [JavaFlags(2)]
            public string _applicationName;

            [JavaFlags(2)]
            public string _applicationInfo;

            [JavaFlags(2)]
            public string _message;

            private string _logContent;

            public Req(ICATXml parent)
            {
            }

        }


        [JavaFlags(41)]
        public class Typ: Bas
        {
            public override void setValue(string val)
            {
                this._req._type = val;
            }

            public Typ(ICATXml parent)
            {
                base._req = (Req)parent;
            }
        }

        [JavaFlags(41)]
        public class Tok : Bas
        {
            public override void setValue(string val)
            {
                this._req._token = val;
            }

            public Tok(ICATXml parent)
            {
                base._req = (Req)parent;
            }
        }


        [JavaFlags(41)]
        public class ApN : Bas
        {
            public override void setValue(string val)
            {
                this._req._applicationName = val;
            }

            public ApN(ICATXml parent)
            {
                base._req = (Req)parent;
            }
        }


        [JavaFlags(41)]
        public class ApI : Bas
        {
            public override void setValue(string val)
            {
                this._req._applicationInfo = val;
            }

            public ApI(ICATXml parent)
            {
                base._req = (Req)parent;
            }
        }

        [JavaFlags(41)]
        public class Msg : Bas
        {
            public override void setValue(string val)
            {
                this._req._message = val;
            }

            public Msg(ICATXml parent)
            {
                base._req = (Req)parent;
            }
        }

        [JavaFlags(41)]
        public class Res : Bas
        {
            [JavaFlags(2)]
            public string _status;

            [JavaFlags(2)]
            public string _token;

            [JavaFlags(2)]
            public string _message;

            public Res(ICATXml parent)
            {
            }

        }

        [JavaFlags(41)]
        public class Sta : Bas
        {
            public override string getValue()
            {
                return this._res._status;
            }

            public Sta(ICATXml parent)
            {
                base._res = (Res)parent;
            }

        }

        [JavaFlags(41)]
        public class Tor : Bas
        {
            public override string getValue()
            {
                return this._res._token;
            }

            public Tor(ICATXml parent)
            {
                base._res = (Res)parent;
            }
        }


        [JavaFlags(41)]
        public class Msr : Bas
        {
            public override string getValue()
            {
                return this._res._message;
            }

            public Msr(ICATXml parent)
            {
                base._res = (Res)parent;
            }
        }

    }
}
