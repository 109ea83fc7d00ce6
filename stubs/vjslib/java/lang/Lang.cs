// Replacement of the Visual J# runtime: java.lang interfaces, Class, System, Math and StringBuffer.
using Sys = global::System;

namespace java.lang
{
    public interface Comparable { int compareTo(object o); }
    public interface Cloneable { }
    public interface Runnable { void run(); }
    public interface CharSequence { int length(); char charAt(int index); string ToString(); }

    internal static class ObjectHelper
    {
        internal static void checkCloneable(object o)
        {
            if (!(o is Cloneable) && !(o is Sys.ICloneable))
                throw new CloneNotSupportedException(o.GetType().FullName);
        }

        internal static Throwable wrap(Sys.Exception e)
        {
            if (e is Sys.Reflection.TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            return e as Throwable ?? new RuntimeException(e.GetType().FullName + ": " + e.Message);
        }
    }

    /// <summary>java.lang.Class over System.Type; class names are resolved over the loaded assemblies.</summary>
    public sealed class Class
    {
        private static readonly Sys.Collections.Concurrent.ConcurrentDictionary<Sys.Type, Class> classes = new();
        private readonly Sys.Type type;
        private Class(Sys.Type type) { this.type = type; }

        public static Class FromType(Sys.Type t) => t == null ? null : classes.GetOrAdd(t, x => new Class(x));
        public static Sys.Type ToType(Class c) => c?.type;

        /// <summary>Finds a type by its Java or .NET name ("a.b.C", "a.b.C$Inner") over the loaded assemblies.</summary>
        public static Sys.Type findType(string name)
        {
            if (name == null) return null;
            string clr = name.Replace('$', '+');
            Sys.Type t = Sys.Type.GetType(clr);
            if (t != null) return t;
            foreach (var asm in Sys.AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(clr);
                if (t != null) return t;
            }
            var entry = Sys.Reflection.Assembly.GetEntryAssembly();
            if (entry != null)
                foreach (var r in entry.GetReferencedAssemblies())
                {
                    try { t = Sys.Reflection.Assembly.Load(r).GetType(clr); } catch (Sys.Exception) { t = null; }
                    if (t != null) return t;
                }
            // A class in an assembly referenced but not loaded yet (the entry assembly is a test host, say).
            foreach (var asm in Sys.AppDomain.CurrentDomain.GetAssemblies())
                foreach (var r in asm.GetReferencedAssemblies())
                {
                    try { t = Sys.Reflection.Assembly.Load(r).GetType(clr); } catch (Sys.Exception) { t = null; }
                    if (t != null) return t;
                }
            return null;
        }

        public static Class forName(string name)
        {
            Sys.Type t = findType(name);
            // A null name ends here as ClassNotFoundException, where Java's Class.forName throws
            // NullPointerException, and the search runs over loaded and referenced assemblies
            // rather than a class path.
            if (t == null) throw new ClassNotFoundException(name);
            return FromType(t);
        }

        /// <summary>
        /// Array and generic types keep their .NET FullName here, such as System.Int32[], unlike
        /// Java, which names an int array [I.
        /// </summary>
        public string getName() => type.FullName.Replace('+', '$');
        public override string ToString() => (type.IsInterface ? "interface " : "class ") + getName();
        public Class getSuperclass() => FromType(type.BaseType);
        public Class[] getInterfaces() => Sys.Array.ConvertAll(type.GetInterfaces(), FromType);
        public bool isInterface() => type.IsInterface;
        public bool isArray() => type.IsArray;
        public bool isInstance(object o) => type.IsInstanceOfType(o);
        public bool isAssignableFrom(Class c) => c != null && type.IsAssignableFrom(c.type);

        public object newInstance()
        {
            if (type.IsAbstract || type.IsInterface) throw new InstantiationException(getName());
            var ctor = type.GetConstructor(Sys.Reflection.BindingFlags.Instance | Sys.Reflection.BindingFlags.Public | Sys.Reflection.BindingFlags.NonPublic, null, Sys.Type.EmptyTypes, null);
            if (ctor == null) throw new InstantiationException(getName());
            if (!ctor.IsPublic) throw new IllegalAccessException(getName());
            try { return ctor.Invoke(null); }
            catch (Sys.Reflection.TargetInvocationException e) { throw ObjectHelper.wrap(e); }
        }

        internal static Sys.Type[] types(Class[] p) => p == null ? Sys.Type.EmptyTypes : Sys.Array.ConvertAll(p, c => c.type);

        public java.lang.reflect.Method getMethod(string name, Class[] parameterTypes)
        {
            var m = type.GetMethod(name, Sys.Reflection.BindingFlags.Public | Sys.Reflection.BindingFlags.Instance | Sys.Reflection.BindingFlags.Static | Sys.Reflection.BindingFlags.FlattenHierarchy, null, types(parameterTypes), null);
            if (m == null) throw new NoSuchMethodException(getName() + "." + name);
            return new java.lang.reflect.Method(m);
        }

        public java.lang.reflect.Method[] getMethods() =>
            Sys.Array.ConvertAll(type.GetMethods(Sys.Reflection.BindingFlags.Public | Sys.Reflection.BindingFlags.Instance | Sys.Reflection.BindingFlags.Static | Sys.Reflection.BindingFlags.FlattenHierarchy), m => new java.lang.reflect.Method(m));

        public java.lang.reflect.Constructor getConstructor(Class[] parameterTypes)
        {
            var c = type.GetConstructor(types(parameterTypes));
            if (c == null) throw new NoSuchMethodException(getName() + ".<init>");
            return new java.lang.reflect.Constructor(c);
        }

        /// <summary>Reads a resource: a file beside the class's package folder under the program's folder, else the named path.</summary>
        public java.io.InputStream getResourceAsStream(string name)
        {
            // Looks only for a file under the base or current directory, not through a class
            // loader as Java does, and a missing file gives null in both.
            string rel = name.StartsWith("/") ? name.Substring(1)
                : (type.Namespace ?? "").Replace('.', '/') + "/" + name;
            foreach (string baseDir in new[] { Sys.AppContext.BaseDirectory, Sys.IO.Directory.GetCurrentDirectory() })
            {
                string path = Sys.IO.Path.Combine(baseDir, rel);
                if (Sys.IO.File.Exists(path)) return new java.io.FileInputStream(path);
            }
            return null;
        }
    }

    public sealed class System
    {
        private System() { }
        public static java.io.PrintStream @out = new java.io.PrintStream(new java.io.StreamAdapterOutputStream(Sys.Console.OpenStandardOutput()), true);
        public static java.io.PrintStream err = new java.io.PrintStream(new java.io.StreamAdapterOutputStream(Sys.Console.OpenStandardError()), true);
        public static java.io.InputStream @in = new java.io.StreamAdapterInputStream(Sys.Console.OpenStandardInput());
        private static readonly java.util.Properties props = new java.util.Properties();

        public static void setOut(java.io.PrintStream s) { @out = s; }
        public static void setErr(java.io.PrintStream s) { err = s; }

        public static long currentTimeMillis() => Sys.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            if (src == null || dest == null) throw new NullPointerException();
            // A non-array argument fails this cast with InvalidCastException, and mismatched
            // element types fail inside Array.Copy with a .NET exception, where Java throws
            // ArrayStoreException in both cases.
            var s = (Sys.Array)src; var d = (Sys.Array)dest;
            if (srcPos < 0 || destPos < 0 || length < 0 || srcPos + length > s.Length || destPos + length > d.Length)
                throw new ArrayIndexOutOfBoundsException("arraycopy: last source index " + (srcPos + length) + " out of bounds");
            Sys.Array.Copy(s, srcPos, d, destPos, length);
        }

        public static string getProperty(string key)
        {
            string v = props.getProperty(key);
            if (v != null) return v;
            switch (key)
            {
                case "line.separator": return Sys.Environment.NewLine;
                case "file.separator": return Sys.IO.Path.DirectorySeparatorChar.ToString();
                case "path.separator": return Sys.IO.Path.PathSeparator.ToString();
                case "user.dir": return Sys.IO.Directory.GetCurrentDirectory();
                case "user.home": return Sys.Environment.GetFolderPath(Sys.Environment.SpecialFolder.UserProfile);
                case "user.name": return Sys.Environment.UserName;
                case "java.io.tmpdir": return Sys.IO.Path.GetTempPath();
                case "os.name": return Sys.Runtime.InteropServices.RuntimeInformation.OSDescription;
                case "file.encoding": return "UTF-8";
                default: return null;
            }
        }
        public static string getProperty(string key, string def) => getProperty(key) ?? def;
        public static string setProperty(string key, string value) => (string)props.setProperty(key, value);
        /// <summary>
        /// Returns only what was stored through setProperty, without the fallback values
        /// getProperty computes, unlike Java, whose list holds every system property.
        /// </summary>
        public static java.util.Properties getProperties() => props;
        public static string getenv(string name) => Sys.Environment.GetEnvironmentVariable(name);
        public static int identityHashCode(object o) => Sys.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        public static void gc() => Sys.GC.Collect();
        public static void exit(int status) { @out.flush(); err.flush(); Sys.Environment.Exit(status); }
    }

    public sealed class Math
    {
        private Math() { }
        public const double PI = Sys.Math.PI;
        public static int max(int a, int b) => Sys.Math.Max(a, b);
        public static long max(long a, long b) => Sys.Math.Max(a, b);
        public static double max(double a, double b) => Sys.Math.Max(a, b);
        public static float max(float a, float b) => Sys.Math.Max(a, b);
        public static int min(int a, int b) => Sys.Math.Min(a, b);
        public static long min(long a, long b) => Sys.Math.Min(a, b);
        public static double min(double a, double b) => Sys.Math.Min(a, b);
        public static float min(float a, float b) => Sys.Math.Min(a, b);
        public static int abs(int a) => a < 0 ? -a : a;
        public static double abs(double a) => Sys.Math.Abs(a);
        public static double pow(double a, double b) => Sys.Math.Pow(a, b);
        public static double sqrt(double a) => Sys.Math.Sqrt(a);
        public static double floor(double a) => Sys.Math.Floor(a);
        public static double ceil(double a) => Sys.Math.Ceiling(a);
        /// <summary>
        /// NaN and values beyond the long range go through a plain C# cast here, while Java gives 0
        /// for NaN and clamps to Long.MIN_VALUE or Long.MAX_VALUE.
        /// </summary>
        public static long round(double a) => (long)Sys.Math.Floor(a + 0.5);
        public static int round(float a) => (int)Sys.Math.Floor(a + 0.5f);
        private static readonly Sys.Random rnd = new Sys.Random();
        public static double random() => rnd.NextDouble();
    }

    public sealed class StringBuffer : CharSequence
    {
        private readonly Sys.Text.StringBuilder sb;
        public StringBuffer() { sb = new Sys.Text.StringBuilder(); }
        public StringBuffer(int capacity) { sb = new Sys.Text.StringBuilder(capacity); }
        public StringBuffer(string s) { sb = new Sys.Text.StringBuilder(s); }

        public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { sb.Append(o == null ? "null" : o is bool b ? (b ? "true" : "false") : o.ToString()); return this; }
        public StringBuffer append(char c) { sb.Append(c); return this; }
        /// <summary>
        /// A null array appends nothing in StringBuilder, where Java's StringBuffer throws
        /// NullPointerException.
        /// </summary>
        public StringBuffer append(char[] c) { sb.Append(c); return this; }
        public StringBuffer append(char[] c, int off, int len) { sb.Append(c, off, len); return this; }
        public StringBuffer append(int i) { sb.Append(i); return this; }
        public StringBuffer append(long l) { sb.Append(l); return this; }
        public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
        public StringBuffer append(double d) { sb.Append(Double.toString(d)); return this; }
        /// <summary>
        /// The float is widened to double first, so 0.1f is formatted from 0.10000000149011612,
        /// where Java's append(float) formats the float itself and gives 0.1.
        /// </summary>
        public StringBuffer append(float f) { sb.Append(Double.toString(f)); return this; }
        public StringBuffer append(StringBuffer s) { sb.Append(s == null ? "null" : s.ToString()); return this; }

        public StringBuffer insert(int offset, string s) { check(offset, sb.Length); sb.Insert(offset, s ?? "null"); return this; }
        public StringBuffer insert(int offset, char c) { check(offset, sb.Length); sb.Insert(offset, c); return this; }
        public StringBuffer insert(int offset, object o) => insert(offset, o == null ? "null" : o.ToString());
        public StringBuffer insert(int offset, int i) => insert(offset, i.ToString());

        public int length() => sb.Length;
        /// <summary>
        /// Only srcEnd is checked here, so a negative srcBegin or one past srcEnd reaches
        /// StringBuilder.CopyTo and throws ArgumentOutOfRangeException instead of Java's
        /// StringIndexOutOfBoundsException.
        /// </summary>
        public void getChars(int srcBegin, int srcEnd, char[] dst, int dstBegin) { check(srcEnd, sb.Length); sb.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin); }
        public char charAt(int i) { check(i, sb.Length - 1); return sb[i]; }
        public void setCharAt(int i, char c) { check(i, sb.Length - 1); sb[i] = c; }
        public void setLength(int n) { if (n < 0) throw new StringIndexOutOfBoundsException(n); sb.Length = n; }
        public int capacity() => sb.Capacity;
        public void ensureCapacity(int n) => sb.EnsureCapacity(n);
        /// <summary>
        /// Reverses char by char, so a surrogate pair comes out swapped, whereas Java's reverse
        /// keeps each pair in order.
        /// </summary>
        public StringBuffer reverse() { var a = sb.ToString().ToCharArray(); Sys.Array.Reverse(a); sb.Clear().Append(a); return this; }

        public StringBuffer delete(int start, int end)
        {
            if (end > sb.Length) end = sb.Length;
            if (start < 0 || start > end) throw new StringIndexOutOfBoundsException(start);
            sb.Remove(start, end - start); return this;
        }
        public StringBuffer deleteCharAt(int i) { check(i, sb.Length - 1); sb.Remove(i, 1); return this; }
        public StringBuffer replace(int start, int end, string s)
        {
            if (end > sb.Length) end = sb.Length;
            if (start < 0 || start > end) throw new StringIndexOutOfBoundsException(start);
            sb.Remove(start, end - start).Insert(start, s); return this;
        }
        public string substring(int start) => substring(start, sb.Length);
        public string substring(int start, int end)
        {
            if (start < 0 || end > sb.Length || start > end) throw new StringIndexOutOfBoundsException(start);
            return sb.ToString(start, end - start);
        }
        public int indexOf(string s) => sb.ToString().IndexOf(s, Sys.StringComparison.Ordinal);
        public int indexOf(string s, int from) => StringImplHelper.indexOf(sb.ToString(), s, from);
        public int lastIndexOf(string s) => sb.ToString().LastIndexOf(s, Sys.StringComparison.Ordinal);

        private static void check(int i, int max) { if (i < 0 || i > max) throw new StringIndexOutOfBoundsException(i); }
        public override string ToString() => sb.ToString();
        public string toString() => sb.ToString();
    }

    internal static class StringImplHelper
    {
        internal static int indexOf(string s, string sub, int from)
        {
            if (from < 0) from = 0;
            if (from > s.Length) return sub.Length == 0 ? s.Length : -1;
            return s.IndexOf(sub, from, Sys.StringComparison.Ordinal);
        }
    }
}
