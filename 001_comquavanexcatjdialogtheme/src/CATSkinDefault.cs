/*
 * A minimal skin: its preferred size is 1 by 1, and it paints by filling the whole rectangle with
 * a null colour.
 */
namespace com.quavanex.catjdialog.theme;

public class CATSkinDefault : CATSkin {
public CATSkinDefault(CATTheme iTheme, CATTheme.ThSkin skin) : base (iTheme, skin) {}


[com.ms.vjsharp.cor.JavaFlags(4)]
public CATSkinDefault() {}

public override CATSize getPreferredSize() => new CATSize (1, 1);

public override void paint(CATIGraphicContext iG, int x, int y, int w, int h) => iG.fillRect (null,x,y,w,h);
}
