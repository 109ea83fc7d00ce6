/*
 * Stretches one named image over the whole rectangle. The preferred size is the image size, or 1
 * by 1 without an image, raised to the margins if these are larger.
 */
namespace com.quavanex.catjdialog.theme;

public class CATSkinImage : CATSkin {
private CATSkin _highlight;
private CATIImageFilter _highlightFilter;
private string _imageName;
private CATIImage _image;

public CATSkinImage(CATTheme iTheme, CATTheme.ThSkin skin): base (iTheme, skin) {
 _highlight = null;
 _imageName = skin._image;
 _image = iTheme.getImage (_imageName);
}

[com.ms.vjsharp.cor.JavaFlags(4)]
public CATSkinImage(string iName, CATIImage iImage) { 
 _highlight = null;
 _image = iImage;
 _imageName = iName;
}

public virtual string getImageName () => _imageName;

public override void paint(CATIGraphicContext iG, int x, int y, int w, int h) { 
 if (_image != null)  iG.drawImage (_image,x,y,w,h);
}

public override CATSize getPreferredSize() { 
 int w = 1;
 int h = 1;
 if (_image != null) { 
  w = _image.getWidth ();
  h = _image.getHeight ();
 } 
 return new CATSize (java.lang.Math.max (_margins.x+_margins.w,w),java.lang.Math.max (_margins.y+_margins.h,h));
}

[com.ms.vjsharp.cor.JavaFlags(4)]
public override CATSkin getHighlight(CATIImageFilter iFilter) { 
 // Without an image there is no highlight, so this returns null rather than this skin.
 if (_image == null) return null;
 // The last highlight is cached. Later calls return it when they pass the same filter.
 if (_highlight != null && _highlightFilter == iFilter) return _highlight;
 _highlightFilter = iFilter;
 // Filter identity, not equality, decides a cache hit. The new copy keeps the name but gets the
 // default base margins, not this skin's margins.
 _highlight = new CATSkinImage (_imageName,getHighlight (_image,iFilter));
 return _highlight;
}

private static CATIImage getHighlight(CATIImage iSrc, CATIImageFilter iFilter) => CATImageFactory.getFilteredImage (iSrc,iFilter);
}
