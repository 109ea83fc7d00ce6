/*
 * Holds an initialisation check that does nothing.
 */
namespace com.quavanex.catjdialog.theme;

[com.ms.vjsharp.cor.JavaFlags(32)]
public class CATToolkitInit {
    /// <summary>
    /// The body is empty, so a call has no effect and throws nothing; the attribute only lists
    /// java.lang.Throwable as declared.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(12)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
    public static void checkInitializable() {}

    [com.ms.vjsharp.cor.JavaFlags(0)]
    public CATToolkitInit() {}

    /// <summary>
    /// The result of ObjectImpl.clone is discarded; the copy returned is the shallow one from
    /// object.MemberwiseClone.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
