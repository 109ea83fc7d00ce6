/*
 * An image with a size, a context for drawing on it, and JPEG or PNG encoding to a stream.
 */
using System;

namespace com.quavanex.catjdialog.theme
{
    public interface CATIImage
    {
        CATIGraphicContext getGraphicContext();
        System.Int32 getWidth();
        System.Int32 getHeight();
        void encodeJPEG(java.io.OutputStream iStream);
        void encodePNG(java.io.OutputStream iStream);
    }
}
