/*
 * Paints as another theme skin, looked up by name and seen through a filter. Paint, size and
 * margins all go to the filtered copy made once in the constructor.
 */
namespace com.quavanex.catjdialog.theme;

public class CATSkinFiltered : CATSkin {
private string _referenceName;
private CATTheme _theme;
private CATSkin _reference;
private CATIImageFilter _filter;

public CATSkinFiltered(CATTheme iTheme, CATTheme.ThSkin skin) : base (iTheme, skin) {
 _theme = iTheme;
 _filter = iTheme.getFilter (skin._filter);
 _referenceName = skin._reference;
 _reference = iTheme.getSkin (_referenceName).getHighlight (_filter);
}

public override void paint(CATIGraphicContext iG, int x, int y, int w, int h) => _reference.paint (iG,x,y,w,h);

public override CATSize getPreferredSize() => _reference.getPreferredSize ();

public override CATRect getMargins() => _reference.getMargins ();

/// <summary>
/// Applies a further filter to the freshly looked-up reference first, then this skin's own filter
/// on top.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(4)]
public override CATSkin getHighlight(CATIImageFilter iFilter) => _theme.getSkin (_referenceName).getHighlight (iFilter).getHighlight (_filter);
}
