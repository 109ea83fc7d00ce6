/*
 * Base of the skins that paint a rectangle. Subclasses supply paint and getPreferredSize, while
 * this class keeps the margins: 2 on each side unless the theme's skin description gives its own.
 */
namespace com.quavanex.catjdialog.theme;

public abstract class CATSkin {
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public CATRect _margins;

    public abstract void paint(CATIGraphicContext iG, int x, int y, int w, int h);

    public abstract CATSize getPreferredSize();

    [com.ms.vjsharp.cor.JavaFlags(4)]
    public CATSkin() {
        _margins = new CATRect (2, 2, 2, 2);
    }
    /// <summary>
    /// A null skin description keeps the default margins.
    /// </summary>
    public CATSkin(CATTheme iTheme, CATTheme.ThSkin skin) : this() {
        if (skin != null) _margins = skin.getMargins ();
    }

    public virtual CATRect getMargins() => _margins;

    /// <summary>
    /// By default the highlight is this skin itself, unfiltered. Skins without an override, such as
    /// the border, flat and default skins, ignore the filter.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual CATSkin getHighlight(CATIImageFilter iFilter) => this;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
