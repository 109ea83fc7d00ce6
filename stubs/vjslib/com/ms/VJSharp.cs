// Replacement of the Visual J# runtime: the com.ms.vjsharp attributes and runtime helpers.
using Sys = global::System;

namespace com.ms.vjsharp.cor
{
    /// <summary>The Java access flags the compiler recorded; no behaviour.</summary>
    [Sys.AttributeUsage(Sys.AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaFlagsAttribute : Sys.Attribute { public JavaFlagsAttribute(int flags) { } }

    /// <summary>The checked exceptions a Java member declared; no behaviour.</summary>
    [Sys.AttributeUsage(Sys.AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaThrownExceptionsAttribute : Sys.Attribute
    {
        public JavaThrownExceptionsAttribute(string exceptions) { }
        public JavaThrownExceptionsAttribute(string[] exceptions) { }
    }

    [Sys.AttributeUsage(Sys.AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaInterfacesAttribute : Sys.Attribute { public JavaInterfacesAttribute(string interfaces) { } public JavaInterfacesAttribute(string[] interfaces) { } }

    [Sys.AttributeUsage(Sys.AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaInterfaceAttribute : Sys.Attribute { public JavaInterfaceAttribute() { } }

    [Sys.AttributeUsage(Sys.AttributeTargets.All, AllowMultiple = true)]
    public sealed class InnerAttribute : Sys.Attribute { public InnerAttribute() { } }
}

namespace com.ms.vjsharp.lang
{
    /// <summary>java.lang.Object's members for .NET objects.</summary>
    public sealed class ObjectImpl
    {
        private ObjectImpl() { }
        /// <summary>Object.clone's check: only a Cloneable object may be copied.</summary>
        public static object clone(object o)
        {
            if (!(o is java.lang.Cloneable) && !(o is Sys.ICloneable))
                throw new java.lang.CloneNotSupportedException(o.GetType().FullName);
            // The object itself is returned, not a field-by-field copy as Java's Object.clone
            // makes, so a change made through the result also shows in the original.
            return o;
        }
        public static string jloToString(object o) => getClass(o).getName() + "@" + ((uint)o.GetHashCode()).ToString("x");
        public static string toString(object o) => o.ToString();
        public static java.lang.Class getClass(object o) => java.lang.Class.FromType(o.GetType());
        public static int hashCode(object o) => o.GetHashCode();
        public static bool equals(object a, object b) => a.Equals(b);
    }

    /// <summary>java.lang.String's members for System.String.</summary>
    public sealed class StringImpl
    {
        private StringImpl() { }
        private const Sys.StringComparison O = Sys.StringComparison.Ordinal;
        public static bool equals(string s, object o) => o is string t && string.Equals(s, t, O);
        public static bool equalsIgnoreCase(string s, string t) => t != null && string.Equals(s, t, Sys.StringComparison.OrdinalIgnoreCase);
        public static int length(string s) => s.Length;
        public static char charAt(string s, int i)
        {
            if (i < 0 || i >= s.Length) throw new java.lang.StringIndexOutOfBoundsException(i);
            return s[i];
        }
        public static string substring(string s, int start) => substring(s, start, s.Length);
        public static string substring(string s, int start, int end)
        {
            if (start < 0 || end > s.Length || start > end) throw new java.lang.StringIndexOutOfBoundsException(start < 0 ? start : end);
            return s.Substring(start, end - start);
        }
        public static int indexOf(string s, string sub) => s.IndexOf(sub, O);
        public static int indexOf(string s, string sub, int from) => from >= s.Length ? (sub.Length == 0 ? s.Length : -1) : s.IndexOf(sub, Sys.Math.Max(0, from), O);
        /// <summary>
        /// In these char searches the code point is cast to char, so one above U+FFFF is cut to its
        /// low 16 bits and that char is sought, while Java's indexOf(int) looks for the surrogate
        /// pair.
        /// </summary>
        public static int indexOf(string s, int c) => s.IndexOf((char)c);
        public static int indexOf(string s, int c, int from) => from >= s.Length ? -1 : s.IndexOf((char)c, Sys.Math.Max(0, from));
        public static int lastIndexOf(string s, string sub) => s.LastIndexOf(sub, O);
        public static int lastIndexOf(string s, int c) => s.LastIndexOf((char)c);
        public static int lastIndexOf(string s, string sub, int from) => from < 0 ? -1 : s.LastIndexOf(sub, Sys.Math.Min(from + sub.Length - 1, s.Length - 1), O);
        public static bool startsWith(string s, string prefix) => s.StartsWith(prefix, O);
        public static bool startsWith(string s, string prefix, int offset) => offset >= 0 && offset <= s.Length && s.Substring(offset).StartsWith(prefix, O);
        public static bool endsWith(string s, string suffix) => s.EndsWith(suffix, O);
        /// <summary>
        /// Case is mapped with the invariant culture, whereas Java's toLowerCase() and
        /// toUpperCase() use the default locale, which for example under a Turkish locale maps 'I'
        /// and 'i' differently.
        /// </summary>
        public static string toLowerCase(string s) => s.ToLowerInvariant();
        public static string toUpperCase(string s) => s.ToUpperInvariant();
        /// <summary>Java's trim: drops every char up to U+0020 at both ends.</summary>
        public static string trim(string s)
        {
            int a = 0, b = s.Length;
            while (a < b && s[a] <= ' ') a++;
            while (b > a && s[b - 1] <= ' ') b--;
            return s.Substring(a, b - a);
        }
        public static char[] toCharArray(string s) => s.ToCharArray();
        public static string createString(char[] c) => new string(c);
        public static string createString(char[] c, int off, int len) => new string(c, off, len);
        public static string createString(sbyte[] b, string enc) => java.io.Charsets.get(enc).GetString((byte[])(Sys.Array)b);
        public static string createString(sbyte[] b) => java.io.Charsets.Default.GetString((byte[])(Sys.Array)b);
        public static sbyte[] getBytes(string s) => (sbyte[])(Sys.Array)java.io.Charsets.Default.GetBytes(s);
        public static sbyte[] getBytes(string s, string enc) => (sbyte[])(Sys.Array)java.io.Charsets.get(enc).GetBytes(s);
        public static void getChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin) => s.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
        public static int hashCode(string s) { int h = 0; foreach (char c in s) h = 31 * h + c; return h; }
        public static int compareTo(string s, string t)
        {
            int n = Sys.Math.Min(s.Length, t.Length);
            for (int i = 0; i < n; i++) if (s[i] != t[i]) return s[i] - t[i];
            return s.Length - t.Length;
        }
        public static string replace(string s, char a, char b) => s.Replace(a, b);
        public static string valueOf(object o) => o == null ? "null" : o is bool b ? (b ? "true" : "false") : o is double d ? java.lang.Double.toString(d) : o.ToString();
        public static string valueOf(char[] c) => new string(c);
        public static string valueOf(int i) => i.ToString(Sys.Globalization.CultureInfo.InvariantCulture);
    }
}

namespace com.ms.vjsharp.util
{
    public sealed class Utilities
    {
        private Utilities() { }
        /// <summary>Java's float-to-int cast: NaN gives 0, out-of-range values saturate.</summary>
        public static int floatToInt(float f) => float.IsNaN(f) ? 0 : f >= int.MaxValue ? int.MaxValue : f <= int.MinValue ? int.MinValue : (int)f;
        public static int doubleToInt(double f) => double.IsNaN(f) ? 0 : f >= int.MaxValue ? int.MaxValue : f <= int.MinValue ? int.MinValue : (int)f;
        /// <summary>Flushes System.out and System.err once a program's main returns.</summary>
        public static void cleanupAfterMainReturns() { java.lang.System.@out.flush(); java.lang.System.err.flush(); }
        public static int callCompareTo(object a, object b) => a is java.lang.Comparable c ? c.compareTo(b) : ((Sys.IComparable)a).CompareTo(b);
    }
}
