namespace com.quavanex.catjdialog.theme;

/// <summary>
/// The images of a theme, read from the files under the install path ("resources/graphic/...")
/// once each; what follows a '#' is no part of the file's name. An image with no file is null.
/// </summary>
public class CATFileImageCollection : CATIImageCollection {
    private string _installPath;
    private java.util.Hashtable _images = new java.util.Hashtable();

    public CATFileImageCollection(string iInstallPath) {
        _installPath = iInstallPath;
    }

    public virtual CATIImage getImage(string image) {
        CATIImage result = (CATIImage)_images.get(image);
        if (result != null) return result;
        int i = image.IndexOf('#');
        java.io.File file = com.quavanex.catjsystem.CATUtilities.searchFile(_installPath, (i >= 0) ? image.Substring(0, i) : image);
        SkiaSharp.SKBitmap bitmap = (file != null) ? SkiaSharp.SKBitmap.Decode(file.getPath()) : null;
        if (bitmap == null) return null;
        result = new CATSkiaImage(bitmap);
        _images.put(image, result);
        return result;
    }

    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
