/*
 * Makes font objects by reflection. On its first call, getFont looks up the font class's (string,
 * int, int) constructor and keeps it in static fields. It then invokes it with the face, the style
 * bits and the size, each int boxed as a java.lang.Integer.
 */
namespace com.quavanex.catjdialog.theme;

public class CATFontFactory {
    public static java.lang.Class fontClass = java.lang.Class.FromType(typeof(CATSkiaFont));
    private static java.lang.reflect.Constructor cstr;
    private static bool bLoad;

    /// <summary>
    /// A font of the font class, made by its (face, style, size) constructor; style holds the
    /// CATIFont bits.
    /// </summary>
    public static CATIFont getFont(string face, int style, int size) {
        if (!bLoad) {
            cstr = fontClass.getConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(string)), java.lang.Integer.TYPE, java.lang.Integer.TYPE });
            bLoad = true;
        }
        // The object array must follow the order of the parameter types given to getConstructor:
        // face, style, size.
        return (CATIFont)cstr.newInstance(new object[] { face, new java.lang.Integer(style), new java.lang.Integer(size) });
    }
    public CATFontFactory() {}

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
