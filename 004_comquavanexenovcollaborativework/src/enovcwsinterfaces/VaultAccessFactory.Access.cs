/*
 * Hands out one VaultAccess per current session. It is kept as a session property under
 * VAULTACCESSINSTANCE so that later calls in the same session reuse it.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    public sealed partial class VaultAccessFactory {
        static VaultAccessFactory() {
            _trace = com.quavanex.catjsystem.CATTrace.getTrace("VaultAccessFactory");
        }

        /// <summary>
        /// The current session's vault access, made on first use.
        /// </summary>
        public static VaultAccess getAccess() {
            // Uses the thread's current session rather than one passed in.
            com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
            VaultAccess access = (VaultAccess)session.getProperty(VAULTACCESSINSTANCE);
            if (access == null) {
                access = new VaultAccess(session);
                session.setProperty(VAULTACCESSINSTANCE, access);
            }
            return access;
        }
    }
}
