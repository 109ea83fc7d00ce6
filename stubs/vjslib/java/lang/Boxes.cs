// Replacement of the Visual J# runtime: java.lang's number, boolean and character wrappers.
using Sys = global::System;
using Inv = global::System.Globalization.CultureInfo;

namespace java.lang
{
    public abstract class Number
    {
        public abstract int intValue();
        public abstract long longValue();
        public abstract double doubleValue();
        public virtual float floatValue() => (float)doubleValue();
        public virtual short shortValue() => (short)intValue();
        /// <summary>
        /// Java's byteValue returns a signed byte, so -1 stays -1. This stub returns the unsigned
        /// .NET byte, so -1 becomes 255.
        /// </summary>
        public virtual byte byteValue() => (byte)intValue();
    }

    public sealed class Integer : Number, Comparable
    {
        public const int MAX_VALUE = int.MaxValue;
        public const int MIN_VALUE = int.MinValue;
        public static readonly Class TYPE = Class.FromType(typeof(int));
        private readonly int value;
        public Integer(int value) { this.value = value; }
        public Integer(string s) { value = parseInt(s); }

        public static int parseInt(string s) => parseInt(s, 10);
        public static int parseInt(string s, int radix)
        {
            long v = Long.parse(s, radix);
            if (v < int.MinValue || v > int.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
            return (int)v;
        }
        public static Integer valueOf(string s) => new Integer(parseInt(s));
        public static Integer valueOf(string s, int radix) => new Integer(parseInt(s, radix));
        /// <summary>
        /// Java's valueOf(int) returns a cached shared instance for -128 to 127, so == between two
        /// such results is true there. This stub always makes a new Integer.
        /// </summary>
        public static Integer valueOf(int i) => new Integer(i);
        /// <summary>
        /// Java's decode throws NumberFormatException when the value does not fit an int. This stub
        /// casts the long instead, so "0x100000000" gives 0.
        /// </summary>
        public static Integer decode(string s) => new Integer((int)Long.decode(s).longValue());
        public static string toString(int i) => i.ToString(Inv.InvariantCulture);
        public static string toString(int i, int radix) => Long.toString(i, radix);
        public static string toHexString(int i) => ((uint)i).ToString("x");
        public static string toBinaryString(int i) => Sys.Convert.ToString(i, 2);

        public override int intValue() => value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public int compareTo(object o) => value.CompareTo(((Integer)o).value);
        public override bool Equals(object o) => o is Integer i && i.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => toString(value);
    }

    public sealed class Long : Number, Comparable
    {
        public const long MAX_VALUE = long.MaxValue;
        public const long MIN_VALUE = long.MinValue;
        private readonly long value;
        public Long(long value) { this.value = value; }
        public Long(string s) { value = parseLong(s); }

        internal static long parse(string s, int radix)
        {
            if (s == null) throw new NumberFormatException("null");
            int i = 0; bool neg = false;
            if (s.Length > 0 && (s[0] == '-' || s[0] == '+')) { neg = s[0] == '-'; i = 1; }
            if (i >= s.Length) throw new NumberFormatException("For input string: \"" + s + "\"");
            Sys.Numerics.BigInteger v = 0;
            for (; i < s.Length; i++)
            {
                int d = Character.digit(s[i], radix);
                if (d < 0) throw new NumberFormatException("For input string: \"" + s + "\"");
                v = v * radix + d;
            }
            if (neg) v = -v;
            if (v < long.MinValue || v > long.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
            return (long)v;
        }
        public static long parseLong(string s) => parse(s, 10);
        public static long parseLong(string s, int radix) => parse(s, radix);
        public static Long valueOf(string s) => new Long(parseLong(s));
        public static Long valueOf(long l) => new Long(l);
        public static Long decode(string s)
        {
            if (s == null) throw new NumberFormatException("null");
            string t = s; bool neg = false;
            if (t.StartsWith("-")) { neg = true; t = t.Substring(1); } else if (t.StartsWith("+")) t = t.Substring(1);
            int radix = 10;
            if (t.StartsWith("0x") || t.StartsWith("0X")) { radix = 16; t = t.Substring(2); }
            else if (t.StartsWith("#")) { radix = 16; t = t.Substring(1); }
            else if (t.StartsWith("0") && t.Length > 1) { radix = 8; t = t.Substring(1); }
            if (t.StartsWith("-") || t.StartsWith("+")) throw new NumberFormatException("Sign character in wrong position");
            return new Long(parse((neg ? "-" : "") + t, radix));
        }
        public static string toString(long l) => l.ToString(Inv.InvariantCulture);
        public static string toString(long l, int radix)
        {
            if (radix == 10 || radix < 2 || radix > 36) return toString(l);
            if (l == 0) return "0";
            bool neg = l < 0; var v = Sys.Numerics.BigInteger.Abs(l); var sb = new Sys.Text.StringBuilder();
            while (v > 0) { sb.Insert(0, Character.forDigit((int)(v % radix), radix)); v /= radix; }
            return (neg ? "-" : "") + sb;
        }
        public override int intValue() => (int)value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public int compareTo(object o) => value.CompareTo(((Long)o).value);
        public override bool Equals(object o) => o is Long l && l.value == value;
        public override int GetHashCode() => (int)(value ^ (value >> 32));
        public override string ToString() => toString(value);
    }

    public sealed class Short : Number, Comparable
    {
        private readonly short value;
        public Short(short value) { this.value = value; }
        public Short(string s) { value = parseShort(s); }
        public static short parseShort(string s)
        {
            int v = Integer.parseInt(s);
            if (v < short.MinValue || v > short.MaxValue) throw new NumberFormatException("Value out of range. Value:\"" + s + "\"");
            return (short)v;
        }
        public static Short valueOf(string s) => new Short(parseShort(s));
        public override int intValue() => value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public int compareTo(object o) => value.CompareTo(((Short)o).value);
        public override bool Equals(object o) => o is Short s && s.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => value.ToString(Inv.InvariantCulture);
    }

    public sealed class Byte : Number, Comparable
    {
        private readonly sbyte value;
        public Byte(sbyte value) { this.value = value; }
        public Byte(string s) { value = parseByte(s); }
        public static sbyte parseByte(string s)
        {
            int v = Integer.parseInt(s);
            if (v < sbyte.MinValue || v > sbyte.MaxValue) throw new NumberFormatException("Value out of range. Value:\"" + s + "\"");
            return (sbyte)v;
        }
        public override int intValue() => value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public int compareTo(object o) => value.CompareTo(((Byte)o).value);
        public override bool Equals(object o) => o is Byte b && b.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => value.ToString(Inv.InvariantCulture);
    }

    public sealed class Double : Number, Comparable
    {
        public const double MAX_VALUE = double.MaxValue;
        public const double MIN_VALUE = double.Epsilon;
        public const double NaN = double.NaN;
        private readonly double value;
        public Double(double value) { this.value = value; }
        public Double(string s) { value = parseDouble(s); }

        public static double parseDouble(string s)
        {
            if (s == null) throw new NullPointerException();
            string t = s.Trim();
            if (t.EndsWith("d") || t.EndsWith("D") || t.EndsWith("f") || t.EndsWith("F")) t = t.Substring(0, t.Length - 1);
            if (t == "NaN") return double.NaN;
            if (t == "Infinity" || t == "+Infinity") return double.PositiveInfinity;
            if (t == "-Infinity") return double.NegativeInfinity;
            // Java also parses hexadecimal floating-point strings such as "0x1p3". TryParse here
            // rejects them, and they end in NumberFormatException.
            if (t.Length == 0 || !double.TryParse(t, Sys.Globalization.NumberStyles.Float, Inv.InvariantCulture, out double d))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return d;
        }
        public static Double valueOf(string s) => new Double(parseDouble(s));
        public static Double valueOf(double d) => new Double(d);
        public static bool isNaN(double d) => double.IsNaN(d);

        /// <summary>Java's form: "1.0", "0.5", "1.0E10".</summary>
        public static string toString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            if (d == 0) return (1 / d < 0) ? "-0.0" : "0.0";
            double a = Sys.Math.Abs(d);
            if (a >= 1e-3 && a < 1e7)
            {
                string r = d.ToString("R", Inv.InvariantCulture);
                return r.Contains('.') ? r : r + ".0";
            }
            string e = d.ToString("0.0################E0", Inv.InvariantCulture);
            return e;
        }
        public override int intValue() => (int)value;
        public override long longValue() => (long)value;
        public override double doubleValue() => value;
        /// <summary>
        /// Java's compareTo puts -0.0 below 0.0 and NaN above every other value. .NET CompareTo
        /// treats the two zeros as equal and puts NaN below everything.
        /// </summary>
        public int compareTo(object o) => value.CompareTo(((Double)o).value);
        /// <summary>
        /// Java's equals compares the bits, so 0.0 and -0.0 are not equal. .NET double.Equals calls
        /// them equal. NaN equals NaN in both.
        /// </summary>
        public override bool Equals(object o) => o is Double x && x.value.Equals(value);
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => toString(value);
    }

    public sealed class Float : Number, Comparable
    {
        private readonly float value;
        public Float(float value) { this.value = value; }
        public Float(double value) { this.value = (float)value; }
        public Float(string s) { value = parseFloat(s); }
        public static float parseFloat(string s) => (float)Double.parseDouble(s);
        public static Float valueOf(string s) => new Float(parseFloat(s));
        public override int intValue() => (int)value;
        public override long longValue() => (long)value;
        public override double doubleValue() => value;
        public override float floatValue() => value;
        /// <summary>
        /// As with Double, this stub uses the .NET rules rather than Java's in compareTo and
        /// equals. NaN sorts lowest, and -0.0 counts as equal to 0.0.
        /// </summary>
        public int compareTo(object o) => value.CompareTo(((Float)o).value);
        public override bool Equals(object o) => o is Float f && f.value.Equals(value);
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => Double.toString(double.Parse(value.ToString("R", Inv.InvariantCulture), Inv.InvariantCulture));
    }

    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);
        public static readonly Class TYPE = Class.FromType(typeof(bool));
        private readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public Boolean(string s) { value = toBoolean(s); }
        private static bool toBoolean(string s) => s != null && s.Equals("true", Sys.StringComparison.OrdinalIgnoreCase);
        public static Boolean valueOf(string s) => toBoolean(s) ? TRUE : FALSE;
        public static Boolean valueOf(bool b) => b ? TRUE : FALSE;
        /// <summary>True when the system property of that name is "true".</summary>
        public static bool getBoolean(string name) => toBoolean(System.getProperty(name));
        public static string toString(bool b) => b ? "true" : "false";
        public bool booleanValue() => value;
        public override bool Equals(object o) => o is Boolean b && b.value == value;
        public override int GetHashCode() => value ? 1231 : 1237;
        public override string ToString() => toString(value);
    }

    public sealed class Character : Comparable
    {
        private readonly char value;
        public Character(char value) { this.value = value; }
        public char charValue() => value;
        public static bool isWhitespace(char c) => c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f' || c == '\u000B' || c == '\u001C' || c == '\u001D' || c == '\u001E' || c == '\u001F' || (char.IsWhiteSpace(c) && c != '\u00A0' && c != '\u2007' && c != '\u202F');
        public static bool isDigit(char c) => char.IsDigit(c);
        public static bool isLetter(char c) => char.IsLetter(c);
        public static bool isLetterOrDigit(char c) => char.IsLetterOrDigit(c);
        public static bool isUpperCase(char c) => char.IsUpper(c);
        public static bool isLowerCase(char c) => char.IsLower(c);
        public static bool isSpaceChar(char c) => char.IsSeparator(c);
        public static char toUpperCase(char c) => char.ToUpperInvariant(c);
        public static char toLowerCase(char c) => char.ToLowerInvariant(c);
        public static int digit(char c, int radix)
        {
            int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : char.IsDigit(c) ? (int)char.GetNumericValue(c) : -1;
            // Java's digit returns -1 for any radix outside 2 to 36. This stub only compares d
            // against radix, so digit('z', 40) gives 35. Java also accepts fullwidth Latin letters
            // as digits, but they give -1 here.
            return d < radix ? d : -1;
        }
        public static char forDigit(int d, int radix) => d < 0 || d >= radix ? '\0' : (char)(d < 10 ? '0' + d : 'a' + d - 10);
        public static string toString(char c) => c.ToString();
        public int compareTo(object o) => value.CompareTo(((Character)o).value);
        public override bool Equals(object o) => o is Character c && c.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => value.ToString();
    }
}
