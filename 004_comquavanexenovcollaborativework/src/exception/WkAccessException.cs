/*
 * Error type for failures in workspace access methods. Its constructor passes a cause, a component
 * name and a message ID unchanged to CATError.
 */
namespace com.quavanex.enovcollaborativeworkspace.exception {
    /// <summary>
    /// Captures cws Access methods problems.
    /// </summary>
    public class WkAccessException : com.quavanex.catjsystem.CATError {
        public WkAccessException(java.lang.Throwable iFatherError, string iComponent, string iMsgId) : base(iFatherError, iComponent, iMsgId) {
        }
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
    }
}
