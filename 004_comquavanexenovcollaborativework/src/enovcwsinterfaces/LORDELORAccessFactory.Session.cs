using System;
using com.quavanex.catjsystem;
using com.quavanex.enovfederationaccess.enovfdasoap;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    public sealed partial class LORDELORAccessFactory {
        /// <summary>
        /// The session property that keeps the session's LORDELORAccess.
        /// </summary>
        private const string LORDELORACCESSINSTANCE = "LORDELORAccess_Session_Instance";

        static LORDELORAccessFactory() {
            _trace = CATTrace.getTrace("LORDELORAccessFactory");
        }

        /// <summary>
        /// The session's access, made on first use for the flavour that the WorkspaceDBConfig
        /// setting DBType names: "DB2" for JDBCCalls, else ("Oracle") OracleJDBCCalls.
        /// </summary>
        public static LORDELORAccess getAccess(CATSession iSession) {
            LORDELORAccess access = (LORDELORAccess)iSession.getProperty(LORDELORACCESSINSTANCE);
            if (access == null) {
                string type = GenericConnect.getSetting(iSession, new CATSetting(iSession.getEnv(), false), "DBType", "Oracle");
                if (_trace.isActivated()) _trace.println("LORDELORAccessFactory.getAccess: DBType=" + type);
                if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(type, "DB2")) access = new JDBCCalls(iSession); else access = new OracleJDBCCalls(iSession);
                iSession.setProperty(LORDELORACCESSINSTANCE, access);
            }
            return access;
        }
    }
}
