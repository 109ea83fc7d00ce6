namespace com.quavanex.catjdialog.theme;

/// <summary>
/// Draws into an image of the factory through a SkiaSharp canvas. As with a Java graphics
/// context, a null colour paints with the colour last used (white at first).
/// </summary>
public class CATSkiaGraphicContext : CATIGraphicContext {
    private SkiaSharp.SKCanvas _canvas;
    private SkiaSharp.SKColor _color;

    public CATSkiaGraphicContext(CATSkiaImage iImage) {
        _canvas = new SkiaSharp.SKCanvas(iImage.getBitmap());
        _color = SkiaSharp.SKColors.White;
    }

    public virtual void drawImage(CATIImage image, int x, int y) => _canvas.DrawBitmap(((CATSkiaImage)image).getBitmap(), x, y);

    public virtual void drawImage(CATIImage image, int x, int y, int w, int h) {
        if (w > 0 && h > 0) _canvas.DrawBitmap(((CATSkiaImage)image).getBitmap(), SkiaSharp.SKRect.Create(x, y, w, h));
    }

    public virtual void fillRect(CATIColor color, int x, int y, int w, int h) {
        if (color != null) _color = CATSkiaColor.toSKColor(color);
        if (w <= 0 || h <= 0) return;
        using (SkiaSharp.SKPaint paint = new SkiaSharp.SKPaint { Color = _color })
            _canvas.DrawRect(SkiaSharp.SKRect.Create(x, y, w, h), paint);
    }

    /// <summary>
    /// Draws the label with its baseline at y, underlined when the font says so.
    /// </summary>
    public virtual void drawString(CATIFont font, CATIColor color, string label, int x, int y) {
        if (color != null) _color = CATSkiaColor.toSKColor(color);
        SkiaSharp.SKFont f = ((CATSkiaFont)font).getSKFont();
        using (SkiaSharp.SKPaint paint = new SkiaSharp.SKPaint { Color = _color, IsAntialias = true }) {
            _canvas.DrawText(label, x, y, f, paint);
            if ((font.getStyle() & CATIFont.Underline) != 0) _canvas.DrawLine(x, y + 1, x + f.MeasureText(label), y + 1, paint);
        }
    }

    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
