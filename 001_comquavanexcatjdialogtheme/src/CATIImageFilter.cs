/*
 * Computes a new RGB value for the pixel at x, y.
 */
using System;

namespace com.quavanex.catjdialog.theme
{
    public interface CATIImageFilter
    {
        System.Int32 filterRGB(System.Int32 x, System.Int32 y, System.Int32 rgb);
    }
}
