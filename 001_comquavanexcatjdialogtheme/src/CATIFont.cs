/*
 * Describes a font by family, size and style, and measures strings in it.
 */
using System;

namespace com.quavanex.catjdialog.theme
{
    public interface CATIFont
    {
        /// <summary>
        /// Style values are bit flags combined with OR; Regular (0) means no other bit is set.
        /// </summary>
        public const System.Int32 Regular = 0;
        public const System.Int32 Bold = 1;
        public const System.Int32 Italic = 2;
        public const System.Int32 Underline = 4;

        CATSize getStringDimension(System.String str);
        System.String getFamily();
        System.Int32 getStyle();
        System.Int32 getSize();
        bool canDisplay(System.String label);
    }
}
