namespace com.quavanex.catjdialog.theme;

public partial class CATImageFactory {
    /// <summary>
    /// Four reflected constructors share one load flag, so they are loaded together.
    /// </summary>
    public static java.lang.Class imageClass;
    private static java.lang.reflect.Constructor cstr1;
    private static java.lang.reflect.Constructor cstr2;
    private static java.lang.reflect.Constructor cstr3;
    private static java.lang.reflect.Constructor cstr4;
    private static bool bLoad;
    private static com.quavanex.catjsystem.CATTrace _trace;
    /// <summary>
    /// Shorthand for a buffered image with no colour passed. Any fill is up to the three-argument
    /// overload.
    /// </summary>
    public static CATIImage getBufferedImage(int w, int h) => getBufferedImage(w, h, (CATIColor)null);
    public CATImageFactory() {}

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
