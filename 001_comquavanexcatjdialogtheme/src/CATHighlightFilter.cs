/*
 * Recolours images toward a theme colour while keeping their shading. The constructor reads the
 * filter colour from the theme into _c. For each pixel, filterRGB converts both the pixel and _c
 * to hue, saturation and lightness, each in 0..1. It takes hue and saturation from the colour and
 * lightness from the pixel, converts back, and repacks the result with the pixel's alpha. The
 * private RGBColor and HSLColor classes carry values between these steps.
 */
namespace com.quavanex.catjdialog.theme;

[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/theme/CATIImageFilter;")]
[com.ms.vjsharp.cor.JavaFlags(32)]
public class CATHighlightFilter : CATIImageFilter {
public CATHighlightFilter(CATTheme iTheme, CATTheme.ThFilter filter) {
 CATIColor color = iTheme.getColor (filter._color);
 _c = new int[] { color.getRed (), color.getGreen (), color.getBlue () };
}

/// <summary>
/// Gives the pixel the hue and saturation of the filter's colour; its lightness and alpha stay.
/// </summary>
public virtual int filterRGB(int x, int y, int rgb) {
 // In the packed 0xAARRGGBB value, bits 16-23 hold red, 8-15 green and 0-7 blue; each is masked to
 // 0..255.
 CATHighlightFilter.HSLColor hsl = ConvertRGBtoHSL (new CATHighlightFilter.RGBColor (this, (rgb >> 16) & 0xff, (rgb >> 8) & 0xff, rgb & 0xff));
 CATHighlightFilter.HSLColor c = ConvertRGBtoHSL (new CATHighlightFilter.RGBColor (this, _c[0], _c[1], _c[2]));
 hsl._h = c._h;
 hsl._s = c._s;
 CATIColor r = ConvertHSLtoRGB (hsl);
 // The top byte of rgb is kept, so a transparent pixel stays transparent; the new channels are
 // shifted back into the same positions.
 return (rgb & unchecked((int)0xff000000)) | (r.getRed () << 16) | (r.getGreen () << 8) | r.getBlue ();
}

/// <summary>
/// Channels are scaled to 0..1 first; lightness is the mean of the largest and smallest channel.
/// </summary>
private CATHighlightFilter.HSLColor ConvertRGBtoHSL (CATIColor iColor) { 
 float r = iColor.getRed () / 255f;
 float g = iColor.getGreen () / 255f;
 float b = iColor.getBlue () / 255f;
 CATHighlightFilter.HSLColor hsl = new CATHighlightFilter.HSLColor (this);
 hsl._h = hsl._l = hsl._s = 0; 
 float d; 
 float h;
 float s;
 float l;
 float max = java.lang.Math.max (java.lang.Math.max (r,g),b);
 float min = java.lang.Math.min (java.lang.Math.min (r,g),b);
 
 hsl._l = (min+max)/2f; 
 // Black (lightness 0) returns here with hue and saturation 0.
 if (hsl._l <= 0) return hsl;
 CATHighlightFilter.HSLColor target = hsl;
 float delta = max - min;
 d = delta; 
 target._s = delta;
 // Grey (max equals min) returns here with hue and saturation 0. Otherwise the spread is divided
 // by max+min for dark colours and by 2-max-min for light ones, which keeps saturation within
 // 0..1.
 if (delta > 0) hsl._s = hsl._s / ((hsl._l <= 0.5f) ? (max+min) : (2f - max - min)); else
 return hsl;
 // Here h, l and s hold each channel's distance from max, scaled by the spread; they are not hue,
 // lightness or saturation. The branches below choose the hue sextant from which channel is max
 // and which is min.
 h = (max - r)/d;
 l = (max - g)/d;
 s = (max - b)/d; 

 if (r == max) hsl._h = (((g == min) ? (5f + s) : 1f - l)); else
 if (g == max) hsl._h = (((b == min) ? (1f + h) : 3f - s)); else
 hsl._h = (((r == min) ? (3f + l) : 5f - h));

 // Dividing the sextant value 0..6 by 6 gives a hue in 0..1. Example: pure red (255,0,0) has r as
 // max and g as min, and s = 1, so hue = (5+1)/6 = 1.
 hsl._h = hsl._h / 6; 
 return hsl; 
}


private CATIColor ConvertHSLtoRGB (CATHighlightFilter.HSLColor iHSL) { 
 float h = iHSL._h;
 float s = iHSL._s;
 float l = iHSL._l; 
 float r = 0;
 float g = 0;
 float b = 0;
 // m2 is the largest output channel and m1 = 2l - m2 the smallest. Since l and s are not negative,
 // m2 <= 0 only at lightness 0, which gives black.
 float m2 = (l <= 0.5f) ? (l*(1+s)) : (l+s-l*s);

 if (m2 <= 0) { 
  float s_0 = 0;
  b = s_0;
  g = s_0; 
  r = s_0;
  
 }else { 
  float m1 = l + l - m2;
  float sh = (m2-m1)/m2;
  
  // Hue 1 and hue 0 are both red. Folding 1 to 0 keeps i within the six cases after scaling, so
  // the pure red from the example above lands in sextant 0.
  if (h == 1) h = 0;
  h *= 6;
  int i;
  float f;
  float v;
  float q;
  float t;
  i = com.ms.vjsharp.util.Utilities.floatToInt(h);
  f = h-i;
  // v is the spread (m2 - m1) times the fraction f into the sextant. So q rises from m1 toward m2
  // across it, and t falls from m2 toward m1.
  v = m2*(sh)*f;
  q = m1+v;
  t = m2-v; 
  // Each case holds one channel at m2 and one at m1 and puts q or t on the third, walking red,
  // yellow, green, cyan, blue, magenta.
  switch (i) { 
   case 0:{ 
    r = m2;
    g = q;
    b = m1;
    break;
   }
   case 1: { 
    r = t;
    g = m2;
    b = m1; 
    break;
   } 
   case 2:{ 
    r = m1;
    g = m2;
    b = q;
    break;
   } 
   case 3: { 
    r = m1;
    g = t;
    b = m2; 

    break;
   } 
   case 4:{ 
    r = q;
    g = m1;
    b = m2; 
    break;
   } 
   case 5:{ 
    r = m2;
    g = m1;
    b = t;
    break;
   } 
  } 
 }
 // Channels are scaled back to 0..255; the Integer.valueOf round trip leaves each value unchanged.
 return new CATHighlightFilter.RGBColor (this, java.lang.Integer.valueOf (com.ms.vjsharp.util.Utilities.floatToInt(255f*r)).intValue (), java.lang.Integer.valueOf (com.ms.vjsharp.util.Utilities.floatToInt(255f*g)).intValue (), java.lang.Integer.valueOf (com.ms.vjsharp.util.Utilities.floatToInt(255f*b)).intValue ());
 
}

    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);

    /// <summary>
    /// Holds three channel ints as a CATIColor; getName returns null.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(34)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/theme/CATIColor;")]
    [com.ms.vjsharp.cor.InnerAttribute]
    private class RGBColor : CATIColor {
        private int _r;
        private int _g;
        private int _b;
        private CATHighlightFilter owner;
        public RGBColor(CATHighlightFilter iOwner, int iR, int iG, int iB) {
            owner = iOwner;
            com.ms.vjsharp.lang.ObjectImpl.getClass((object)iOwner);
            _r = iR;
            _g = iG;
            _b = iB;
        }

        public virtual int getRed() => _r;

        public virtual int getGreen() => _g;

        public virtual int getBlue() => _b;

        public virtual string getName() => null;

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }

    /// <summary>
    /// A mutable hue, saturation and lightness triple; ToString gives HSL(h,s,l).
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(34)]
    [com.ms.vjsharp.cor.InnerAttribute]
    private class HSLColor {
        public float _h;
        public float _s;
        public float _l;
        private CATHighlightFilter owner;
        public override string ToString() => new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("HSL(").append(_h).ToString()).append(",").ToString()).append(_s).ToString()).append(",").ToString()).append(_l).ToString()).append(")").ToString();
        [com.ms.vjsharp.cor.JavaFlags(2)]
        public HSLColor(CATHighlightFilter iOwner) {
            owner = iOwner;
            com.ms.vjsharp.lang.ObjectImpl.getClass((object)iOwner);
        }

        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
    }
    /// <summary>
    /// The filter's colour: red, green, blue.
    /// </summary>
    private int[] _c;
}
