namespace com.quavanex.catjdialog.theme;

/// <summary>
/// The colours the factory makes: red, green and blue, 0 to 255 each.
/// </summary>
public class CATSkiaColor : CATIColor {
    private int _r;
    private int _g;
    private int _b;

    public CATSkiaColor(int iR, int iG, int iB) {
        _r = iR;
        _g = iG;
        _b = iB;
    }

    public virtual int getRed() => _r;

    public virtual int getGreen() => _g;

    public virtual int getBlue() => _b;

    public virtual string getName() => null;

    /// <summary>
    /// The colour as SkiaSharp paints it, opaque.
    /// </summary>
    public static SkiaSharp.SKColor toSKColor(CATIColor iColor) => new SkiaSharp.SKColor((byte)iColor.getRed(), (byte)iColor.getGreen(), (byte)iColor.getBlue());

    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
