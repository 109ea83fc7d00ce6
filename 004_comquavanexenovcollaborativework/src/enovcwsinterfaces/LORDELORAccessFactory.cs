namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    /// <summary>
    /// This factory allows the user to access a LORDELORAccess instance that will be used
    /// to communicate with the database interface layers.
    /// </summary>
    public sealed partial class LORDELORAccessFactory {
        /// <summary>
        /// Gives callers a LORDELORAccess without naming the class that implements it.
        /// </summary>
        private static com.quavanex.catjsystem.CATTrace _trace;
        private LORDELORAccessFactory() {
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static LORDELORAccess getAccess() => getAccess(com.quavanex.catjsystem.CATSession.getCurrentSession());
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
