namespace com.quavanex.catjdialog.theme;

/// <summary>
/// The images the factory and the image collection make: a SkiaSharp bitmap, pixels as ARGB.
/// </summary>
public class CATSkiaImage : CATIImage {
    private SkiaSharp.SKBitmap _bitmap;

    public CATSkiaImage(SkiaSharp.SKBitmap iBitmap) {
        _bitmap = iBitmap;
    }

    /// <summary>
    /// A w x h image filled with the colour, transparent without one.
    /// </summary>
    public CATSkiaImage(int w, int h, CATIColor iColor) {
        _bitmap = new SkiaSharp.SKBitmap(w, h);
        _bitmap.Erase((iColor != null) ? CATSkiaColor.toSKColor(iColor) : SkiaSharp.SKColors.Transparent);
    }

    /// <summary>
    /// A copy of the image, each pixel through the filter.
    /// </summary>
    public CATSkiaImage(CATIImage iSrc, CATIImageFilter iFilter) {
        SkiaSharp.SKBitmap src = ((CATSkiaImage)iSrc)._bitmap;
        _bitmap = new SkiaSharp.SKBitmap(src.Width, src.Height);
        for (int y = 0; y < src.Height; y++)
            for (int x = 0; x < src.Width; x++)
                _bitmap.SetPixel(x, y, new SkiaSharp.SKColor((uint)iFilter.filterRGB(x, y, (int)(uint)src.GetPixel(x, y))));
    }

    public virtual SkiaSharp.SKBitmap getBitmap() => _bitmap;

    public virtual CATIGraphicContext getGraphicContext() => new CATSkiaGraphicContext(this);

    public virtual int getWidth() => _bitmap.Width;

    public virtual int getHeight() => _bitmap.Height;

    public virtual void encodeJPEG(java.io.OutputStream iStream) => encode(iStream, SkiaSharp.SKEncodedImageFormat.Jpeg);

    public virtual void encodePNG(java.io.OutputStream iStream) => encode(iStream, SkiaSharp.SKEncodedImageFormat.Png);

    private void encode(java.io.OutputStream iStream, SkiaSharp.SKEncodedImageFormat iFormat) {
        using (SkiaSharp.SKData data = _bitmap.Encode(iFormat, 90))
            data.SaveTo(iStream.ToStream());
    }

    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
