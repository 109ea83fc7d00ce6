namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// This factory allows the user to access a VaultAccess instance that will be used
    /// to communicate with the ENOVIA LCA backend commands.
    /// </summary>
    public sealed partial class VaultAccessFactory {
        /// <summary>
        /// The session key under which the VaultAccess instance is kept, so that each session
        /// reuses one instance.
        /// </summary>
        private const string VAULTACCESSINSTANCE = "VaultAccess_Session_Instance";
        private static com.quavanex.catjsystem.CATTrace _trace;
        private VaultAccessFactory() {
        }
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
