/*
 * Reads the vault client's properties file anew on every call. It offers the aliases listed there
 * and a TCP reachability test for the vault named by the CurrentVaultUsed setting.
 * VaultAccessFactory keeps one instance per session.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// The vaults the workspace may keep documents in, as the vault client's file
    /// docs/java/VaultClient.properties (under CATInstallPath) declares them: "VaultAliasNames = a,b"
    /// and, for each alias, "a.Host" and "a.Port" of its server. The vault used is the setting
    /// CurrentVaultUsed of WorkspaceDBConfig.
    /// </summary>
    public class VaultAccess {
        /// <summary>
        /// Its environment's CATInstallPath is where the properties file is searched for.
        /// </summary>
        private com.quavanex.catjsystem.CATSession _session;

        public VaultAccess(com.quavanex.catjsystem.CATSession iSession) {
            _session = iSession;
        }

        private java.util.Properties getClientProperties() {
            java.util.Properties properties = new java.util.Properties();
            // Only the first file found is read.
            java.io.File[] files = com.quavanex.catjsystem.CATUtilities.searchFiles(_session.getEnv().getValue("CATInstallPath", null), "docs/java", "VaultClient.properties");
            // With no file found, the properties stay empty, so no aliases are listed and the test
            // answers KO.
            if (files.Length > 0) {
                java.io.InputStream input = new java.io.FileInputStream(files[0]);
                try {
                    properties.load(input);
                } finally {
                    input.close();
                }
            }
            return properties;
        }

        public virtual java.util.Enumeration getVaultAliasNames() {
            java.util.Vector names = new java.util.Vector();
            // An empty default gives an empty enumeration. "a, b" gives "a" and "b" after Trim.
            java.util.StringTokenizer aliases = new java.util.StringTokenizer(getClientProperties().getProperty("VaultAliasNames", ""), ",");
            while (aliases.hasMoreTokens()) names.addElement(aliases.nextToken().Trim());
            return names.elements();
        }

        /// <summary>
        /// "ok" when the server of the vault used answers on its port, else why not.
        /// </summary>
        public virtual com.quavanex.catjwsinfra.Status TestVaultConnection(com.quavanex.catjsystem.CATSession iSession, com.quavanex.catjwsinfra.SessionToken iToken) {
            // For alias "a", the host and port are read from "a.Host" and "a.Port". An unset
            // setting leaves alias null, so the KO text names "null".
            System.String alias = new com.quavanex.catjsystem.CATSetting(iSession.getEnv(), true).getString("WorkspaceDBConfig", "CurrentVaultUsed", null);
            java.util.Properties properties = getClientProperties();
            System.String host = (alias != null) ? properties.getProperty(alias + ".Host") : null;
            System.String port = (alias != null) ? properties.getProperty(alias + ".Port") : null;
            if (host == null || port == null) return new com.quavanex.catjwsinfra.Status("KO: no server for the vault " + alias);
            try {
                // The connection is closed at once; only reaching the server is tested.
                using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient()) {
                    // A non-numeric port makes Parse throw a FormatException, which becomes a KO
                    // status below.
                    client.Connect(host, System.Int32.Parse(port));
                }
                return new com.quavanex.catjwsinfra.Status("ok");
            } catch (System.Exception e) when (e is System.Net.Sockets.SocketException || e is System.FormatException) {
                return new com.quavanex.catjwsinfra.Status("KO: " + e.Message);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
