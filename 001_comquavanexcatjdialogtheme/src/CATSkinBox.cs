/*
 * Paints a horizontal three-part bar: left and right caps with a middle image stretched between
 * them, all drawn at the full requested height. getHighlight builds a new box from filtered copies
 * of whichever images exist.
 */
namespace com.quavanex.catjdialog.theme;

public class CATSkinBox : CATSkin {
private CATIImage _left;
private CATIImage _right;
private CATIImage _middle;

public CATSkinBox(CATTheme iTheme, CATTheme.ThSkin skin) : base (iTheme, skin) { 
 _left = iTheme.getImage (skin._left);
 _middle = iTheme.getImage (skin._middle);
 _right = iTheme.getImage (skin._right);
}

[com.ms.vjsharp.cor.JavaFlags(4)]
public CATSkinBox(CATIImage iLeft, CATIImage iMiddle, CATIImage iRight, CATRect iMargins) {
 _left = iLeft;
 _middle = iMiddle;
 _right = iRight;
 _margins = iMargins;
}

public virtual CATIImage getLeftImage() => _left;

public virtual CATIImage getMiddleImage() => _middle;

public virtual CATIImage getRightImage() => _right;

public override void paint(CATIGraphicContext iG, int x, int y, int w, int h) { 

 int iw = 0; 
 if (_left != null) iw = _left.getWidth (); 
 
 int ie = 0;
 if (_right != null) ie = _right.getWidth (); 

 if (_middle != null) {  
  
  int eMH = _middle.getHeight ();  
  // When the drawn height differs from the middle image's height, the caps are scaled by the same
  // ratio using integer division. Example: a cap 10 wide, a middle 20 high and h=30 give a width
  // of 10*30/20 = 15.
  if ((eMH > 0) && (h != eMH)) { 
   iw = java.lang.Integer.valueOf ((iw*h/eMH)).intValue ();
   ie = java.lang.Integer.valueOf ((ie*h/eMH)).intValue ();
  }  
 }
 if (_left != null) iG.drawImage (_left,x,y,iw,h);
 if (_right != null) iG.drawImage (_right,x+w-ie,y,ie,h);
 if (_middle  != null) iG.drawImage (_middle,x+iw,y,w-iw-ie,h);
}

public override CATSize getPreferredSize () { 
 int w = 0; 
 int h = 0;
 
 if (_middle != null) h = _middle.getHeight (); 
 if (_left != null) 
  w += _left.getWidth (); 
 if (_right != null) w += _right.getWidth ();
 // Height comes only from the middle image, and the middle's width counts only when there are no
 // caps.
 if ((_left == null) && (_right == null) && (_middle != null)) w += _middle.getWidth ();
 
 return new CATSize (w,h);
}

[com.ms.vjsharp.cor.JavaFlags(4)]
public override CATSkin getHighlight(CATIImageFilter iFilter) { 
 CATIImage l = null;
 CATIImage m = null;
 CATIImage r = null;
 if (_left != null) l = getHighlight (_left,iFilter);
 if (_right != null) r = getHighlight (_right,iFilter);
 if (_middle != null) m = getHighlight (_middle,iFilter);
 return new CATSkinBox (l,m,r,_margins);
}

/// <summary>
/// There is no null check here; getHighlight above calls it only for images that exist.
/// </summary>
private static CATIImage getHighlight(CATIImage iSrc, CATIImageFilter iFilter) => CATImageFactory.getFilteredImage (iSrc,iFilter);
}
