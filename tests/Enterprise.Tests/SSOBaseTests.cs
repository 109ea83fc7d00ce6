/*
 * Checks the XML form of SSO credentials: an array written by writeArrayOfSSOCredentialAsXml reads
 * back with its fields and descriptors, one credential round-trips through ToString and
 * readFromString, malformed XML raises IllegalArgumentException naming a line, and elements of
 * other names read as no result or null. It also checks the text the client log provider gives for
 * authentication success and failure.
 */
using Xunit;
using com.quavanex.plmsecssobase;

namespace Enterprise.Tests
{
    public class SSOBaseTests
    {
        /// <summary>
        /// Application type, application ID and owner are the same for every credential, so the
        /// round-trip loop can compare them with constants.
        /// </summary>
        private static SSOCredential Credential(string name, string value, SSOCredentialDescriptor desc)
        {
            var c = new SSOCredential();
            c.setCredentialName(name);
            c.setCredentialApplicationType("PDM");
            c.setCredentialApplicationID("PDM<1>");
            c.setOwner("alice");
            c.setCredentialValue(value);
            c.setDescriptor(desc);
            return c;
        }

        [Fact]
        public void CredentialsRoundTripThroughXml()
        {
            var desc = new SSOCredentialDescriptor();
            desc.setName("password");
            desc.setType("string");
            desc.setValidator("len>3 & \"strong\"");
            desc.setPasswordState(true);
            // The value and validator hold quotes, ampersand and angle brackets, and the third
            // value is empty; all must come back unchanged, the empty one as "" rather than null.
            var creds = new[] { Credential("login", "alice", null), Credential("password", "p<&>\"'w", desc), Credential("empty", "", null) };

            string xml = SSOCredential.writeArrayOfSSOCredentialAsXml(creds);
            SSOCredential[] back = SSOCredential.readArrayOfSSOCredentialFromXML(xml);

            Assert.Equal(3, back.Length);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(creds[i].getCredentialName(), back[i].getCredentialName());
                Assert.Equal(creds[i].getCredentialValue(), back[i].getCredentialValue());
                Assert.Equal("PDM<1>", back[i].getCredentialApplicationID());
                Assert.Equal("PDM", back[i].getCredentialApplicationType());
                Assert.Equal("alice", back[i].getOwner());
            }
            Assert.Null(back[0].getDescriptor());
            SSOCredentialDescriptor d = back[1].getDescriptor();
            Assert.Equal("password", d.getName());
            Assert.Equal("string", d.getType());
            Assert.Equal("len>3 & \"strong\"", d.getValidator());
            Assert.True(d.getPasswordState());
            // The hidden state was never set, so it must read back false.
            Assert.False(d.getHiddenState());

            SSOCredential one = SSOCredential.readFromString(creds[1].ToString());
            Assert.Equal("p<&>\"'w", one.getCredentialValue());
            Assert.True(one.getDescriptor().getPasswordState());
        }

        [Fact]
        public void MalformedDocumentIsReported()
        {
            var e = Assert.Throws<java.lang.IllegalArgumentException>(() => SSOCredential.readArrayOfSSOCredentialFromXML("<ArrayOfSSOCredential><SSOCredential name=\"a\"></ArrayOfSSOCredential>"));
            Assert.Contains("line 1", e.getMessage());
        }

        [Fact]
        public void ForeignRootGivesNoCredentialAndForeignChildGivesNull()
        {
            // A root other than ArrayOfSSOCredential gives an empty array; under the right root
            // each child takes a slot, null for an unknown element name.
            Assert.Empty(SSOCredential.readArrayOfSSOCredentialFromXML("<Credentials><SSOCredential name=\"a\"/></Credentials>"));
            SSOCredential[] read = SSOCredential.readArrayOfSSOCredentialFromXML("<ArrayOfSSOCredential><Other/><SSOCredential name=\"a\">v</SSOCredential></ArrayOfSSOCredential>");
            Assert.Equal(2, read.Length);
            Assert.Null(read[0]);
            Assert.Equal("v", read[1].getCredentialValue());
            Assert.Null(SSOCredential.readFromString("<Other/>"));
        }

        [Fact]
        public void LogNamesUserAndHost()
        {
            ISSOLogContentProvider log = new SecuritySSOClientLogProvider();
            string failure = log.onAuthenticationFailure("bob");
            Assert.Contains("Authentication FAILED\n", failure);
            Assert.Contains("Authenticated SSO User: bob\n", failure);
            // The failure text ends with a newline and then the local host name.
            Assert.EndsWith("\n" + System.Net.Dns.GetHostName(), failure);
            Assert.Contains("SSO User trying to authenticate: bob\n", log.onAuthenticationSuccess("bob"));
        }
    }
}
