/*
 * Looks up images by a string key.
 */
using System;

namespace com.quavanex.catjdialog.theme
{
    public interface CATIImageCollection
    {
        CATIImage getImage(System.String image);
    }
}
