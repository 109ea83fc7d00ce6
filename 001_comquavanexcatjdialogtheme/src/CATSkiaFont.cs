namespace com.quavanex.catjdialog.theme;

/// <summary>
/// The fonts the factory makes, over a SkiaSharp typeface of that face (the system's nearest one
/// when the face is not installed); the size is in pixels.
/// </summary>
public class CATSkiaFont : CATIFont {
    private string _face;
    private int _style;
    private int _size;
    private SkiaSharp.SKFont _font;

    public CATSkiaFont(string iFace, int iStyle, int iSize) {
        _face = iFace;
        _style = iStyle;
        _size = iSize;
        SkiaSharp.SKFontStyle style = new SkiaSharp.SKFontStyle(((iStyle & CATIFont.Bold) != 0) ? SkiaSharp.SKFontStyleWeight.Bold : SkiaSharp.SKFontStyleWeight.Normal, SkiaSharp.SKFontStyleWidth.Normal, ((iStyle & CATIFont.Italic) != 0) ? SkiaSharp.SKFontStyleSlant.Italic : SkiaSharp.SKFontStyleSlant.Upright);
        _font = new SkiaSharp.SKFont(SkiaSharp.SKTypeface.FromFamilyName(iFace, style), iSize);
    }

    /// <summary>
    /// The width of the text and the height of a line.
    /// </summary>
    public virtual CATSize getStringDimension(string str) => new CATSize((int)System.Math.Ceiling(_font.MeasureText(str)), (int)System.Math.Ceiling(_font.Spacing));

    public virtual string getFamily() => _face;

    public virtual int getStyle() => _style;

    public virtual int getSize() => _size;

    public virtual bool canDisplay(string label) => _font.Typeface.ContainsGlyphs(label);

    public virtual SkiaSharp.SKFont getSKFont() => _font;

    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
