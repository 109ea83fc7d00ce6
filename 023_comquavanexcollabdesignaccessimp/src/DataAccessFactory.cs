/*
 * Declares a sealed class whose only constructor is private, so code outside it cannot create
 * instances; it offers Java-style cloning and string conversion through ObjectImpl and holds one
 * static trace field.
 */
namespace com.quavanex.collabdesignaccessimpl {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.util;
    using com.ms.vjsharp.io;
    
    using com.quavanex.catjsystem;
    using com.quavanex.collabdesignaccess;
    
    public sealed class DataAccessFactory {
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone() {
            // ObjectImpl.clone runs before the shallow memberwise copy, so any exception it throws
            // stops the copy from being made.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
        
        private DataAccessFactory() {
        }
        
        private static CATTrace _trace;
    }
}
