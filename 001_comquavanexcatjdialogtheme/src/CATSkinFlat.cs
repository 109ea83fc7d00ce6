/*
 * Paints a solid rectangle with an optional border _borderWidth thick, inset by _outMargin.
 * Colours missing from the theme default to a white fill and a black border.
 */
namespace com.quavanex.catjdialog.theme;

public class CATSkinFlat : CATSkin {
private CATIColor _color;
private CATIColor _border;
private int _borderWidth;
private int _outMargin;

public CATSkinFlat(CATTheme iTheme, CATTheme.ThSkin skin) : base (iTheme, skin) { 
 _color = iTheme.getColor (skin._color); 
 if (_color == null) _color = CATColorFactory.getColor (255,255,255);
 _border = iTheme.getColor (skin._borderColor);
 if (_border == null) _border = CATColorFactory.getColor (0,0,0);
 _borderWidth = skin._borderWidth;
 _outMargin = skin._outMargin;
}

/// <summary>
/// Each side needs room for two borders and two outer margins, or for the margins if these are
/// larger.
/// </summary>
public override CATSize getPreferredSize () => new CATSize (java.lang.Math.max (_borderWidth*2+2*_outMargin,_margins.x+_margins.w),java.lang.Math.max (_borderWidth*2+2*_outMargin,_margins.y+_margins.h));

public override void paint(CATIGraphicContext iG, int x, int y, int w, int h) { 
 iG.fillRect (_color,x+_borderWidth,y+_borderWidth,w-2*_borderWidth,h-2*_borderWidth); 

 // Strips go top, bottom, left, right, drawn after the fill so they cover it. Example: w=50,
 // borderWidth 2 and outMargin 1 give a top strip at x+1 that is 48 wide and 2 high.
 if (_borderWidth > 0) { 
  iG.fillRect (_border,x+_outMargin,y+_outMargin,w-2*_outMargin,_borderWidth); 
  iG.fillRect (_border,x+_outMargin,y+h-_borderWidth-_outMargin,w-2*_outMargin,_borderWidth); 
  iG.fillRect (_border,x+_outMargin,y+_outMargin,_borderWidth,h-2*_outMargin); 
  iG.fillRect (_border,x+w-_borderWidth-_outMargin,y+_outMargin,_borderWidth,h-2*_outMargin); 
 }
}

public virtual int getBorderWidth () => _borderWidth;

public virtual CATIColor getBorderColor () => _border;

public virtual CATIColor getColor () => _color;
}
