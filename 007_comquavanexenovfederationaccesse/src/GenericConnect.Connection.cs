using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjdbc;

namespace com.quavanex.enovfederationaccess.enovfdasoap
{
    /// <summary>
    /// The database of the workspaces is named by the settings repository WorkspaceDBConfig
    /// (DBHost, DBPort, DSName, DBUser, DBPassword; DBType chooses the flavour), each value
    /// else by the environment value of the same name, else by its default: a MariaDB on
    /// 127.0.0.1:3306, database, user and password "enterprise".
    /// </summary>
    public abstract partial class GenericConnect
    {
        public const System.String SETTING_REPOSITORY = "WorkspaceDBConfig";

        /// <summary>
        /// Opens con on the database; false, with the reason printed, when it can't.
        /// </summary>
        public abstract bool connection();

        /// <summary>
        /// The setting iName of WorkspaceDBConfig, else the environment's value iName, else
        /// iDefault.
        /// </summary>
        public static System.String getSetting(CATSession iSession, CATSetting iSettings, System.String iName, System.String iDefault)
        {
            return iSettings.getString(SETTING_REPOSITORY, iName, iSession.getEnv().getValue(iName, iDefault));
        }

        protected virtual System.String getURL()
        {
            CATSession session = CATSession.getCurrentSession();
            _settings = new CATSetting(session.getEnv(), false);
            return "jdbc:mariadb://" + getSetting(session, _settings, "DBHost", "127.0.0.1") + ":" + getSetting(session, _settings, "DBPort", "3306") + "/" + getSetting(session, _settings, "DSName", "enterprise");
        }

        /// <summary>
        /// Opens con on iURL with the user of the settings and sets its sql_mode (ORACLE, DB2),
        /// so that the flavour's SQL runs as written: a backslash in a quoted value is a plain
        /// character there, as on those databases.
        /// </summary>
        protected virtual bool open(System.String iURL, System.String iSqlMode)
        {
            CATSession session = CATSession.getCurrentSession();
            try
            {
                con = DriverManager.getConnection(iURL, getSetting(session, _settings, "DBUser", "enterprise"), getSetting(session, _settings, "DBPassword", "enterprise"));
                Statement stmt = con.createStatement();
                try
                {
                    stmt.executeUpdate("SET SESSION sql_mode='" + iSqlMode + ",NO_BACKSLASH_ESCAPES'");
                }
                finally
                {
                    stmt.close();
                }
                return true;
            }
            catch (java.sql.SQLException e)
            {
                java.lang.System.err.println("Cannot connect to " + iURL + ": " + e.getMessage());
                con = null;
                return false;
            }
        }
    }
}
