/*
 * Drawing surface that paints images, at natural or given width and height, filled rectangles and
 * text at integer coordinates.
 */
using System;

namespace com.quavanex.catjdialog.theme
{
    public interface CATIGraphicContext
    {
        void drawImage(CATIImage image, System.Int32 x, System.Int32 y);
        void drawImage(CATIImage image, System.Int32 x, System.Int32 y, System.Int32 w, System.Int32 h);
        void fillRect(CATIColor color, System.Int32 x, System.Int32 y, System.Int32 w, System.Int32 h);
        void drawString(CATIFont font, CATIColor color, System.String label, System.Int32 x, System.Int32 y);
    }
}
