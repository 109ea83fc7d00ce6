/*
 * Paints a framed rectangle: one colour fills the centre and eight images surround it. Corners
 * keep their own size and edges stretch along their side. Column widths and row heights come from
 * maxW and maxH over the three images on each side, and getPreferredSize uses the same sums,
 * raised to the margins if these are larger. With no getHighlight override, filtering returns this
 * skin unchanged.
 */
namespace com.quavanex.catjdialog.theme;

public class CATSkinBorder : CATSkin {
private CATIColor _color;
private CATIImage _left;
private CATIImage _leftTop;
private CATIImage _top;
private CATIImage _topRight;
private CATIImage _right;
private CATIImage _rightBottom;
private CATIImage _bottom;
private CATIImage _bottomLeft;

public CATSkinBorder(CATTheme iTheme, CATTheme.ThSkin skin) : base (iTheme, skin) { 
 _color = iTheme.getColor (skin._color);
 _left = iTheme.getImage (skin._left);
 _leftTop = iTheme.getImage (skin._leftTop);
 _top = iTheme.getImage (skin._top);
 _topRight = iTheme.getImage (skin._topRight);
 _right = iTheme.getImage (skin._right);
 _rightBottom = iTheme.getImage (skin._rightBottom);
 _bottom = iTheme.getImage (skin._bottom);
 _bottomLeft = iTheme.getImage (skin._bottomLeft);
}

/// <summary>
/// Parameters run row by row (top row, then left and right, then the bottom row), unlike the field
/// order. The base default constructor runs first, and its margins are then replaced.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(4)]
public CATSkinBorder(CATIColor iColor, CATIImage iLeftTop, CATIImage iTop, CATIImage iTopRight, CATIImage iLeft, CATIImage iRight, CATIImage iBottomLeft, CATIImage iBottom, CATIImage iRightBottom, CATRect iMargins) {
 _color = iColor;
 _left = iLeft;
 _right = iRight;
 _leftTop = iLeftTop;
 _top = iTop;
 _topRight = iTopRight;
 _rightBottom = iRightBottom;
 _bottom = iBottom;
 _bottomLeft=iBottomLeft;
 _margins = iMargins;
}

public override CATSize getPreferredSize () { 
 int w = this.maxW (_left,_leftTop,_bottomLeft);
 int e = this.maxW (_right,_topRight,_rightBottom);
 int hn = this.maxH (_top,_leftTop,_topRight);
 int hs = this.maxH (_bottom,_bottomLeft,_rightBottom);
 // Example: left column 4 wide, right 6, top row 3 high, bottom 5, margins (2,2,2,2). The
 // preferred size is max(10,4) by max(8,4), that is 10 by 8.
 return new CATSize (java.lang.Math.max (w+e,_margins.x+_margins.w),java.lang.Math.max (hs+hn,_margins.y+_margins.h));
}

public virtual CATIColor getCenterColor () => _color;

public override void paint(CATIGraphicContext iG, int x, int y, int w, int h) {

 int iw = this.maxW (_left,_leftTop,_bottomLeft);
 int ie = this.maxW (_right,_topRight,_rightBottom); 
 int ih = this.maxH (_top,_leftTop,_topRight);
 int id = this.maxH (_bottom,_bottomLeft,_rightBottom);  

 // The centre is filled first, so the edge images drawn afterwards lie on top. Example: w=100 and
 // h=40 with the sizes above fill 90 by 32 at (x+4, y+3).
 iG.fillRect (_color,x+iw,y+ih,w-iw-ie,h-ih-id);
 if (_left != null) iG.drawImage (_left,x,y+ih,iw,h-ih-id);
 if (_leftTop != null) iG.drawImage (_leftTop,x,y,iw,ih);
 if (_top != null) iG.drawImage (_top,x+iw,y,w-iw-ie,ih);
 if (_topRight != null) iG.drawImage (_topRight,x+w-ie,y,ie,ih);
 if (_right != null) iG.drawImage (_right,x+w-ie,y+ih,ie,h-ih-id);
 if (_rightBottom != null) iG.drawImage (_rightBottom,x+w-ie,y+h-id,ie,id); 
 if (_bottom != null) iG.drawImage (_bottom,x+iw,y+h-id,w-iw-ie,id); 
 if (_bottomLeft != null) iG.drawImage (_bottomLeft,x,y+h-id,iw,id);
}

/// <summary>
/// Returns the widest of the three images; a null image counts as 0 wide, so all null gives 0.
/// </summary>
private int maxW (CATIImage iA, CATIImage iB, CATIImage iC) { 
 int h = 0; 
 int l = 0;
 int r = 0; 
 
 if (iA != null) h = iA.getWidth ();
 if (iB != null) l = iB.getWidth ();
 if (iC != null) r = iC.getWidth ();
 
 if (l > h) h = l;
 if (r > h) h = r; 
 return h;
}

private int maxH (CATIImage iA, CATIImage iB, CATIImage iC) { 
 int h = 0;
 int l = 0;
 int r = 0; 
 if (iA != null) h = iA.getHeight ();
 if (iB != null) l = iB.getHeight ();
 if (iC != null) r = iC.getHeight ();
 if (l > h) h = l;
 if (r > h) h = r; 
 return h;
}

public virtual CATIImage getLeftImage() => _left;

public virtual CATIImage getLeftTopImage() => _leftTop;

public virtual CATIImage getTopImage() => _top;

public virtual CATIImage getTopRightImage() => _topRight;

public virtual CATIImage getRightImage () => _right;

public virtual CATIImage getRightBottomImage () => _rightBottom;

public virtual CATIImage getBottomImage () => _bottom;

public virtual CATIImage getBottomLeftImage() => _bottomLeft;

private static CATIImage getHighlight (CATIImage iSrc, CATIImageFilter iFilter) { 
 if (iSrc == null) return null;
 return CATImageFactory.getFilteredImage (iSrc,iFilter);
}
}
