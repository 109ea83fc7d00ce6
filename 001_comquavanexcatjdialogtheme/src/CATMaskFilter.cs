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

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
