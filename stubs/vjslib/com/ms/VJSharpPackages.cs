// Replacement of the Visual J# runtime: the packages com.ms.vjsharp.io and com.ms.vjsharp.util.zip,
// which parts 023 and 029 name and of which they use no class; a package of a library is known by a class in it.
namespace com.ms.vjsharp.io
{
    internal sealed class PackageMarker { }
}

namespace com.ms.vjsharp.util.zip
{
    internal sealed class PackageMarker { }
}
