using System;
using com.quavanex.catjsystem;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// The workspace queries (WorkspaceCalls) on this flavour's connection.
    /// </summary>
    public partial class OracleJDBCCalls : WorkspaceCalls {
        /// <summary>
        /// Trace and maps are set when this class is first used, before any query of this flavour
        /// runs.
        /// </summary>
        static OracleJDBCCalls() {
            _trace = CATTrace.getTrace("OracleJDBCCalls");
            Equivalence = newEquivalence();
        }

        protected override com.quavanex.enovfederationaccess.enovfdasoap.IFavoritesPersistency store() => sag;

        protected override CATTrace trace() => _trace;
    }
}
