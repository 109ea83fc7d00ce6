namespace com.quavanex.catjdialog.theme;

[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/theme/CATIImageFilter;")]
public class CATMaskFilter : CATIImageFilter {
    public CATMaskFilter() {
        // -1 in every channel marks that no mask colour was given.
        _r = -1;
        _g = -1;
        _b = -1;
    }

    public CATMaskFilter(CATTheme iTheme, CATTheme.ThFilter filter) {
        // The filter's colour is looked up by name in the theme.
        CATIColor color = iTheme.getColor(filter._color);
        _r = color.getRed ();
        _g = color.getGreen ();
        _b = color.getBlue ();
    }

    public CATMaskFilter(int iRed, int iGreen, int iBlue) {
        _r = iRed;
        _g = iGreen;
        _b = iBlue;
    }
    private const int _threshold1 = 200;
    private const int _threshold2 = 180;
    private int _r;
    private int _g;
    private int _b;

    /// <summary>
    /// Light pixels are the background: above the first threshold they vanish, above the second
    /// they are half seen. The others take the mask colour, or keep their own when none was given.
    /// </summary>
    public virtual int filterRGB(int x, int y, int rgb) {
        int l = (((rgb >> 16) & 0xff) + ((rgb >> 8) & 0xff) + (rgb & 0xff)) / 3;
        if (l > _threshold1) return rgb & 0x00ffffff;
        int a = (l > _threshold2) ? ((rgb >> 24) & 0xff) / 2 : (rgb >> 24) & 0xff;
        if (_r < 0) return (a << 24) | (rgb & 0x00ffffff);
        return (a << 24) | (_r << 16) | (_g << 8) | _b;
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
