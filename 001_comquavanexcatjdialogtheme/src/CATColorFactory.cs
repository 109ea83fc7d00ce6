namespace com.quavanex.catjdialog.theme;

/// <summary>
/// Holds a static class reference, a reflected constructor and a load flag for colour creation;
/// other members of this class use them.
/// </summary>
public class CATColorFactory {
    public static java.lang.Class colorClass;
    private static java.lang.reflect.Constructor cstr;
    private static bool bLoad;
    public CATColorFactory() {}

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
