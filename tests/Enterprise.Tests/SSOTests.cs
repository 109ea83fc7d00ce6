/*
 * Runs the SSO server, the client servlets and the login service against a portal whose login
 * service knows two users listed in a temporary file. xUnit makes a new instance per test, so each
 * test gets its own Portal and credential-set files for the PDM and LDAP application types; the
 * static constructor starts the login service once and publishes its host and port. Ask speaks the
 * XML request protocol of SSOWASClientServlet with user|secret pairs encrypted by CATLoginCrypt,
 * and SignOn sends Basic or cookie requests to SSOWASClientServlet2 from a client without cookies.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjwsinfra;
using com.quavanex.plmsecssobase;
using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;

namespace Enterprise.Tests
{
    /// <summary>
    /// The SSO parts in the portal: the SSO server (012) with its credentials file, the WAS client
    /// servlets (013) and the SSO client (020), against the stand-in of the application server's
    /// login (stubs/ltpalogin) on the users alice and bob.
    /// </summary>
    public sealed class SSOTests : System.IDisposable
    {
        /// <summary>
        /// One login service per process, shared by every test; its Port gives the port it listens
        /// on.
        /// </summary>
        private static readonly Ltpa.Login.LtpaLogin Login;
        private static readonly CryptInterface Crypt = new CATLoginCrypt();
        /// <summary>
        /// A new portal per test instance, disposed in Dispose, so repository files written by one
        /// test lie in a folder the next test never sees.
        /// </summary>
        private readonly Portal _portal = new Portal();

        static SSOTests()
        {
            // Lines are name=password; the file is deleted at process exit because the static
            // login service lives as long as the process.
            string users = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ltpa-" + System.Guid.NewGuid().ToString("N") + ".txt");
            System.IO.File.WriteAllText(users, "alice=wonder\nbob=builder\n");
            System.AppDomain.CurrentDomain.ProcessExit += (s, e) => System.IO.File.Delete(users);
            Login = new Ltpa.Login.LtpaLogin(0, users);
            // The servlet reads its settings once a process, the server at each call.
            System.Environment.SetEnvironmentVariable("CATLoginServletHost", "127.0.0.1");
            System.Environment.SetEnvironmentVariable("CATLoginServletPort", "" + Login.Port);
        }

        public SSOTests()
        {
            _portal.Write("resources/credentials/PDM.credentialSet", "<SSOCredentialSet applicationType=\"PDM\"><SSOCredentialDescriptor name=\"login\" type=\"string\"/><SSOCredentialDescriptor name=\"password\" type=\"string\" password=\"true\"/></SSOCredentialSet>");
            _portal.Write("resources/credentials/LDAP.credentialSet", "<SSOCredentialSet applicationType=\"LDAP\"><SSOCredentialDescriptor name=\"dn\" type=\"string\"/></SSOCredentialSet>");
            // Code writing under java.io.tmpdir now writes into the per-test folder; Dispose sets
            // it back to the system temporary path.
            java.lang.System.setProperty("java.io.tmpdir", _portal.Root + "/");
        }

        public void Dispose()
        {
            java.lang.System.setProperty("java.io.tmpdir", System.IO.Path.GetTempPath());
            _portal.Dispose();
        }

        private static SSOCredential[] Creds(params string[] nameValues)
        {
            // Pairs name and value; the integer division drops an odd trailing name, so five
            // arguments give two credentials.
            var creds = new SSOCredential[nameValues.Length / 2];
            for (int i = 0; i < creds.Length; i++)
            {
                creds[i] = new SSOCredential();
                creds[i].setCredentialName(nameValues[2 * i]);
                creds[i].setCredentialValue(nameValues[2 * i + 1]);
            }
            return creds;
        }

        private static string Value(SSOCredential[] creds, string name) => creds.Single(c => c.getCredentialName() == name).getCredentialValue();

        /// <summary>A request to the WAS client servlet: its answer's status, token and message.</summary>
        private (string Status, string Token, string Message) Ask(string type, string token, string application = "", string info = "")
        {
            // The request is an SSORequest element with Type, Token, ApplicationName and
            // ApplicationInfo children; in the answer a missing child casts to a null string.
            string body = new XElement("SSORequest", new XElement("Type", type), new XElement("Token", token),
                new XElement("ApplicationName", application), new XElement("ApplicationInfo", info)).ToString();
            var answer = XElement.Parse(_portal.Browser.PostAsync("SSOWASClientServlet", new System.Net.Http.StringContent(body)).Result.Content.ReadAsStringAsync().Result);
            return ((string) answer.Element("Status"), (string) answer.Element("Token"), (string) answer.Element("Message"));
        }

        /// <summary>
        /// Logs in with an encrypted user|password token and decrypts the token sent back, giving
        /// the LtpaToken=... string that later requests pair with a user name.
        /// </summary>
        private string LtpaOf(string user, string password) => Crypt.uncrypt(Ask("login", Crypt.crypt(user + "|" + password)).Token);

        /// <summary>A request of a browser of its own to SSOWASClientServlet2, with the header given.</summary>
        private System.Net.Http.HttpResponseMessage SignOn(string header = null, string value = null)
        {
            // A fresh client with cookies off, so each request carries only the header given and
            // nothing kept from earlier answers.
            using var browser = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { UseCookies = false });
            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, _portal.Browser.BaseAddress + "SSOWASClientServlet2");
            if (header != null)
                request.Headers.TryAddWithoutValidation(header, value);
            return browser.Send(request);
        }

        /// <summary>
        /// Base64 of user:password in UTF-8; bob and builder give "Basic Ym9iOmJ1aWxkZXI=".
        /// </summary>
        private static string Basic(string user, string password) => "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(user + ":" + password));

        [Fact]
        public void ServerKeepsCredentialsOfUsersAndApplications()
        {
            // The admin interface is found by service name through the service manager; each set
            // call here returns 0.
            var admin = (SSOIServerAdmin) CATServiceManager.getInstance().findService("com:quavanex:plmsecssoserver:plmsecssosrvimpl:SSOServerImpl");
            // The last argument makes the instance the default: bob's PDM2 is default, so an empty
            // or null instance name gives bob2 while PDM1 must be named.
            Assert.Equal(0, admin.setUserCredentialsBySSOUsername("alice", "PDM", "PDM1", Creds("login", "alice_pdm", "password", "s3cret"), true));
            Assert.Equal(0, admin.setUserCredentialsBySSOUsername("alice", "LDAP", "corp", Creds("dn", "cn=alice"), true));
            Assert.Equal(0, admin.setUserCredentialsBySSOUsername("bob", "PDM", "PDM1", Creds("login", "bob1"), false));
            Assert.Equal(0, admin.setUserCredentialsBySSOUsername("bob", "PDM", "PDM2", Creds("login", "bob2"), true));

            SSOCredential[] alicePdm = admin.getUserCredentialsBySSOUsername("alice", "PDM", "");
            Assert.Equal("s3cret", Value(alicePdm, "password"));
            // The stored password credential takes its descriptor from PDM.credentialSet, where
            // password="true".
            Assert.True(alicePdm.Single(c => c.getCredentialName() == "password").getDescriptor().getPasswordState());
            Assert.Equal("bob2", Value(admin.getUserCredentialsBySSOUsername("bob", "PDM", null), "login"));
            Assert.Equal("bob1", Value(admin.getUserCredentialsBySSOUsername("bob", "PDM", "PDM1"), "login"));
            Assert.Equal(new[] { "PDM1", "PDM2" }, admin.getUserApplicationInstancesBySSOUsername("bob", "PDM").OrderBy(s => s));
            Assert.Equal(new[] { "alice", "bob" }, admin.getAllSSOUsers().OrderBy(s => s));
            Assert.Equal(new[] { "LDAP", "PDM" }, admin.getAllRegisteredApplication().OrderBy(s => s));
            Assert.True(admin.isSSOUserAuthorizedBySSOUsername("alice", "LDAP"));
            Assert.False(admin.isSSOUserAuthorizedBySSOUsername("bob", "LDAP"));

            // The export nests User, Application, ApplicationInstance with a default attribute,
            // and Credential elements.
            XElement export = XElement.Parse(admin.exportUserCredentials(new[] { "alice", "bob" }));
            XElement bobPdm = export.Elements("User").Single(u => (string) u.Attribute("name") == "bob").Element("Application");
            Assert.Equal("PDM", (string) bobPdm.Attribute("name"));
            Assert.Equal("bob2", (string) bobPdm.Elements("ApplicationInstance").Single(i => (string) i.Attribute("default") == "true").Element("Credential"));
            Assert.Equal(2, export.Elements("User").Single(u => (string) u.Attribute("name") == "alice").Elements("Application").Count());

            // Removing the default instance leaves PDM1; making it default again is why an empty
            // instance name later gives bob1.
            Assert.Equal(0, admin.unsetUserCredentials("bob", "PDM", "PDM2"));
            Assert.Equal(new[] { "PDM1" }, admin.getUserApplicationInstancesBySSOUsername("bob", "PDM"));
            Assert.Equal(0, admin.setDefaultInstanceNameBySSOUsername("bob", "PDM", "PDM1"));

            // A new portal reads the repository file again: alice's credential through the WAS client servlet.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(_portal.Root, "resources", "credentials", "SSOServer.credentials")));
            _portal.Manager.stop();
            // The second manager takes over the same port, so Ask, which posts through the
            // portal's browser, reaches it; finally restarts the original for Dispose to stop.
            var again = new CATServletManager(_portal.Manager.getPort());
            again.start();
            try
            {
                string ltpa = LtpaOf("alice", "wonder");
                // getappliinfo with ApplicationInfo "password" answers the encrypted name|value of
                // that credential.
                Assert.Equal("password|s3cret", Crypt.uncrypt(Ask("getappliinfo", Crypt.crypt("alice|" + ltpa), "PDM", "password").Message));
                Assert.Equal("bob1", Value(admin.getUserCredentialsBySSOUsername("bob", "PDM", ""), "login"));
            }
            finally
            {
                again.stop();
                _portal.Manager.start();
            }
        }

        /// <summary>
        /// Writes alice's repository file straight to disk, one default PDM instance in the same
        /// User, Application, ApplicationInstance, Credential nesting as the export.
        /// </summary>
        private void WriteAliceCredentials() => _portal.Write("resources/credentials/SSOServer.credentials",
            "<SSOCredentialList><User name=\"alice\"><Application name=\"PDM\"><ApplicationInstance name=\"PDM1\" default=\"true\">" +
            "<Credential name=\"login\">alice_pdm</Credential><Credential name=\"password\">s3cret</Credential>" +
            "</ApplicationInstance></Application></User></SSOCredentialList>");

        [Fact]
        public void WasClientServletLogsInChecksAndAnswersFromTheDirectory()
        {
            WriteAliceCredentials();
            // Status "0" means success and "1" refusal in each answer checked here; a successful
            // login's token decrypts to LtpaToken=...
            var login = Ask("login", Crypt.crypt("alice|wonder"));
            Assert.Equal(("0", "Login OK"), (login.Status, login.Message));
            string ltpa = Crypt.uncrypt(login.Token);
            Assert.StartsWith("LtpaToken=", ltpa);

            var same = Ask("check", Crypt.crypt("alice|" + ltpa));
            Assert.Equal(("0", "Credential OK", ltpa), (same.Status, same.Message, Crypt.uncrypt(same.Token)));
            // The same token paired with another user name is refused, so a token holds only for
            // the user it was issued to.
            var other = Ask("check", Crypt.crypt("bob|" + ltpa));
            Assert.Equal(("1", "check KO"), (other.Status, other.Message));
            // isauthorised succeeds for PDM, where alice has credentials, and fails for LDAP,
            // where she has none.
            Assert.Equal("0", Ask("isauthorised", Crypt.crypt("alice|" + ltpa), "PDM").Status);
            Assert.Equal("1", Ask("isauthorised", Crypt.crypt("alice|" + ltpa), "LDAP").Status);
            var info = Ask("getappliinfo", Crypt.crypt("alice|" + ltpa), "PDM", "login");
            Assert.Equal(("0", "login|alice_pdm"), (info.Status, Crypt.uncrypt(info.Message)));

            var refused = Ask("login", Crypt.crypt("alice|wrong"));
            Assert.Equal(("1", "Login KO"), (refused.Status, refused.Message));
        }

        [Fact]
        public void ForgedTokenIsNoUser()
        {
            LtpaOf("alice", "wonder");
            // A made-up token and an empty token are both refused even though a real login has
            // just taken place.
            Assert.Equal("1", Ask("check", Crypt.crypt("alice|LtpaToken=00FF00FF")).Status);
            Assert.Equal("1", Ask("check", Crypt.crypt("alice|LtpaToken=")).Status);
        }

        [Fact]
        public void ClientAuthenticatesBasicAndCookieRequestsThroughTheServer()
        {
            // The settings file gives the cookie path that must end the Set-Cookie header below.
            _portal.Write("resources/settings/SSOConfig.CATSettings", "CATLoginCookiePath=/sso\nCATLoginCookieDomain=\n");
            var neither = SignOn();
            Assert.Equal(401, (int) neither.StatusCode);
            Assert.StartsWith("Basic", neither.Headers.WwwAuthenticate.Single().ToString());

            var basic = SignOn("Authorization", Basic("bob", "builder"));
            Assert.Equal(200, (int) basic.StatusCode);
            Assert.Equal("bob", basic.Content.ReadAsStringAsync().Result);
            string setCookie = basic.Headers.GetValues("Set-Cookie").Single(c => c.StartsWith("LtpaToken="));
            Assert.EndsWith("; Path=/sso", setCookie);
            // Only the name=value part is kept, the form a browser sends back in a Cookie header.
            string cookie = setCookie.Split(';')[0];

            // The cookie alone, with no Authorization header, signs on as the same user.
            var withCookie = SignOn("Cookie", cookie);
            Assert.Equal(200, (int) withCookie.StatusCode);
            Assert.Equal("bob", withCookie.Content.ReadAsStringAsync().Result);

            Assert.Equal(401, (int) SignOn("Authorization", Basic("bob", "wrong")).StatusCode);
            Assert.Equal(401, (int) SignOn("Cookie", "LtpaToken=00FF00FF").StatusCode);
        }

        [Fact]
        public void ConcurrentSignOnsAndATokenCheckBesideThemNeverMixUsers()
        {
            string ltpa = LtpaOf("alice", "wonder");
            // Twelve rounds of four parallel requests, a good sign-on, an unknown user, a wrong
            // password and a token check; each must get its own outcome, so the good one's body
            // names alice and the other sign-ons get 401.
            for (int round = 0; round < 12; round++)
            {
                var right = System.Threading.Tasks.Task.Run(() => SignOn("Authorization", Basic("alice", "wonder")));
                var unknown = System.Threading.Tasks.Task.Run(() => SignOn("Authorization", Basic("zed", "nope")));
                var wrong = System.Threading.Tasks.Task.Run(() => SignOn("Authorization", Basic("alice", "wrong")));
                var check = System.Threading.Tasks.Task.Run(() => Ask("check", Crypt.crypt("alice|" + ltpa)));
                Assert.Equal("alice", right.Result.Content.ReadAsStringAsync().Result);
                Assert.Equal((401, 401, "0"), ((int) unknown.Result.StatusCode, (int) wrong.Result.StatusCode, check.Result.Status));
            }
        }

        [Fact]
        public void SameBrowserSignsOnWithItsOwnCredentialsAfterATokenCheck()
        {
            // The portal's shared browser, which keeps cookies, passes a token check first; wrong
            // Basic credentials sent from it afterwards must still get 401.
            Assert.Equal("0", Ask("check", Crypt.crypt("alice|" + LtpaOf("alice", "wonder"))).Status);
            foreach (string wrong in new[] { Basic("alice", "wrong"), Basic("zed", "nope") })
            {
                var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, "SSOWASClientServlet2");
                request.Headers.TryAddWithoutValidation("Authorization", wrong);
                Assert.Equal(401, (int) _portal.Browser.Send(request).StatusCode);
            }
        }

        [Fact]
        public void AuthenticationsAreLoggedAndShown()
        {
            // The log starts empty because each portal has a fresh root folder.
            Assert.Equal("", _portal.Get("SSOLogServlet"));
            SignOn("Authorization", Basic("alice", "wonder"));
            SignOn("Authorization", Basic("alice", "wrong"));
            string log = _portal.Get("SSOLogServlet");
            Assert.Contains("Authentication SUCCESS", log);
            Assert.Contains("SSO User trying to authenticate: alice\n", log);
            // Entries are appended in order, so the failure, sent second, comes after the success.
            Assert.True(log.IndexOf("Authentication FAILED") > log.IndexOf("Authentication SUCCESS"));
            // The servlet returns SSOLog.trace from the portal root unchanged.
            Assert.Equal(log, System.IO.File.ReadAllText(System.IO.Path.Combine(_portal.Root, "SSOLog.trace")));
        }
    }
}
