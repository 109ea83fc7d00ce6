/*
 * Creates images by reflection through the image class's constructors. load() looks up the (int,
 * int, CATIColor) and (CATIImage, CATIImageFilter) constructors and stores them in static fields.
 * Both public factory methods call load() before invoking the constructor they need. Skins use
 * getFilteredImage to build highlighted copies of their images.
 */
namespace com.quavanex.catjdialog.theme;

public partial class CATImageFactory {
    public static java.lang.Class imageClass = java.lang.Class.FromType(typeof(CATSkiaImage));
    private static java.lang.reflect.Constructor cstr1;
    private static java.lang.reflect.Constructor cstr2;
    private static java.lang.reflect.Constructor cstr3;
    private static java.lang.reflect.Constructor cstr4;
    private static bool bLoad;
    private static com.quavanex.catjsystem.CATTrace _trace;
    /// <summary>
    /// Same as the three-argument overload with a null colour.
    /// </summary>
    public static CATIImage getBufferedImage(int w, int h) => getBufferedImage(w, h, null);

    /// <summary>
    /// A w x h image of the image class, filled with the colour, transparent without one.
    /// </summary>
    public static CATIImage getBufferedImage(int w, int h, CATIColor iColor) {
        load();
        // Width and height are boxed as java.lang.Integer, in the constructor's parameter order.
        return (CATIImage)cstr1.newInstance(new object[] { new java.lang.Integer(w), new java.lang.Integer(h), iColor });
    }

    /// <summary>
    /// A copy of the image whose every pixel went through the filter's filterRGB.
    /// </summary>
    public static CATIImage getFilteredImage(CATIImage iSrc, CATIImageFilter iFilter) {
        load();
        return (CATIImage)cstr2.newInstance(new object[] { iSrc, iFilter });
    }

    private static void load() {
        // After the first call this returns at once, so each constructor is looked up only once.
        if (bLoad) return;
        cstr1 = imageClass.getConstructor(new java.lang.Class[] { java.lang.Integer.TYPE, java.lang.Integer.TYPE, java.lang.Class.FromType(typeof(CATIColor)) });
        cstr2 = imageClass.getConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(CATIImage)), java.lang.Class.FromType(typeof(CATIImageFilter)) });
        bLoad = true;
    }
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
