/*
 * Makes colour objects by reflection. The first getColor call looks up the colour class's (int,
 * int, int) constructor and keeps it in static fields. Every later call invokes that kept
 * constructor with the three channel values.
 */
namespace com.quavanex.catjdialog.theme;

public class CATColorFactory {
    public static java.lang.Class colorClass = java.lang.Class.FromType(typeof(CATSkiaColor));
    private static java.lang.reflect.Constructor cstr;
    private static bool bLoad;

    /// <summary>
    /// A colour of the colour class, made by its (red, green, blue) constructor.
    /// </summary>
    public static CATIColor getColor(int r, int g, int b) {
        // bLoad guards the lookup, so getConstructor runs only on the first call and the
        // constructor it finds is reused for every later colour.
        if (!bLoad) {
            cstr = colorClass.getConstructor(new java.lang.Class[] { java.lang.Integer.TYPE, java.lang.Integer.TYPE, java.lang.Integer.TYPE });
            bLoad = true;
        }
        return (CATIColor)cstr.newInstance(new object[] { new java.lang.Integer(r), new java.lang.Integer(g), new java.lang.Integer(b) });
    }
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
