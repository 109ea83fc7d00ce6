// Replacement of the Visual J# runtime: the compiler's generated cast helpers.
namespace com.ms.vjsharp.lang
{
    /// <summary>The compiler's generated helper for a cast to java.lang.Comparable.</summary>
    public sealed class __n214b0f1c28eed475ce67c68b
    {
        private __n214b0f1c28eed475ce67c68b() { }
        public static java.lang.Comparable genCastToComparable(object o) => (java.lang.Comparable)o;
    }
}
