/*
 * Exposes a named color as red, green and blue integer components.
 */
using System;

namespace com.quavanex.catjdialog.theme
{
    public interface CATIColor
    {
        System.String getName();
        System.Int32 getRed();
        System.Int32 getGreen();
        System.Int32 getBlue();
    }
}
