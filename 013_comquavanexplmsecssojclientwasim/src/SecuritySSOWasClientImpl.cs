/*
 * Subclasses SecuritySSOJClientImpl and adds no behaviour beyond cloning and the Java-style string
 * form, so it acts as its base client does.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.quavanex.plmsecssojclient.wasimpl
{
    public class SecuritySSOWasClientImpl : com.quavanex.plmsecssojclient.SecuritySSOJClientImpl
    {
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public SecuritySSOWasClientImpl() { }
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
