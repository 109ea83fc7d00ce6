// Replacement of the Visual J# runtime: java.text's Format, SimpleDateFormat, DateFormat, MessageFormat and ParseException.
using Sys = global::System;
using G = global::System.Collections.Generic;
using Inv = global::System.Globalization.CultureInfo;

namespace java.text
{
    public class ParseException : java.lang.Exception
    {
        private readonly int errorOffset;
        public ParseException(string message, int errorOffset) : base(message) { this.errorOffset = errorOffset; }
        public virtual int getErrorOffset() => errorOffset;
    }

    public abstract class Format
    {
        public string format(object obj) => formatObject(obj);
        protected abstract string formatObject(object obj);
    }

    public abstract class DateFormat : Format
    {
        public const int FULL = 0, LONG = 1, MEDIUM = 2, SHORT = 3;
        public abstract string format(java.util.Date d);
        protected override string formatObject(object obj) => format((java.util.Date) obj);
        public abstract java.util.Date parse(string s);
        /// <summary>
        /// The three instances use fixed English patterns here; java.text picks them from the
        /// default locale.
        /// </summary>
        public static DateFormat getDateTimeInstance() => new SimpleDateFormat("MMM d, yyyy h:mm:ss a");
        public static DateFormat getDateInstance() => new SimpleDateFormat("MMM d, yyyy");
        public static DateFormat getTimeInstance() => new SimpleDateFormat("h:mm:ss a");
    }

    /// <summary>Java date patterns (y M d H k K h m s S E D a z Z, 'quoted' text) over the local time zone.</summary>
    public class SimpleDateFormat : DateFormat
    {
        /// <summary>
        /// Names come from the invariant culture, not from the default locale as in java.text.
        /// </summary>
        private static readonly string[] Months = Inv.InvariantCulture.DateTimeFormat.MonthNames;
        private static readonly string[] ShortMonths = Inv.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames;
        private static readonly string[] Days = Inv.InvariantCulture.DateTimeFormat.DayNames;
        private static readonly string[] ShortDays = Inv.InvariantCulture.DateTimeFormat.AbbreviatedDayNames;
        private const string Letters = "GyMdkHmsSEDFwWahKzZ";

        private string pattern;
        private G.List<(char letter, int count, string text)> fields;
        private bool lenient = true;

        public SimpleDateFormat() : this("M/d/yy h:mm a") { }
        public SimpleDateFormat(string pattern) { applyPattern(pattern); }

        public virtual void applyPattern(string p)
        {
            var list = new G.List<(char, int, string)>();
            for (int i = 0; i < p.Length;)
            {
                char c = p[i];
                if (c == '\'')
                {
                    var sb = new Sys.Text.StringBuilder(); i++;
                    if (i < p.Length && p[i] == '\'') { list.Add(('\0', 0, "'")); i++; continue; }
                    while (i < p.Length)
                    {
                        if (p[i] == '\'') { if (i + 1 < p.Length && p[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } break; }
                        sb.Append(p[i++]);
                    }
                    if (i >= p.Length) throw new java.lang.IllegalArgumentException("Unterminated quote");
                    i++;
                    list.Add(('\0', 0, sb.ToString()));
                }
                else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                {
                    if (Letters.IndexOf(c) < 0) throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
                    int n = 0; while (i < p.Length && p[i] == c) { n++; i++; }
                    list.Add((c, n, null));
                }
                else { list.Add(('\0', 0, c.ToString())); i++; }
            }
            pattern = p; fields = list;
        }
        public virtual string toPattern() => pattern;
        public virtual void setLenient(bool l) => lenient = l;
        public virtual bool isLenient() => lenient;

        private static string pad(long v, int n) => v.ToString(Inv.InvariantCulture).PadLeft(n, '0');

        public override string format(java.util.Date date)
        {
            var t = java.util.Calendar.toLocal(date.getTime());
            var sb = new Sys.Text.StringBuilder();
            foreach (var (c, n, text) in fields)
            {
                switch (c)
                {
                    case '\0': sb.Append(text); break;
                    // Always AD here; java.text writes BC for dates before year 1.
                    case 'G': sb.Append("AD"); break;
                    case 'y': sb.Append(n == 2 ? pad(t.Year % 100, 2) : pad(t.Year, n)); break;
                    case 'M': sb.Append(n >= 4 ? Months[t.Month - 1] : n == 3 ? ShortMonths[t.Month - 1] : pad(t.Month, n)); break;
                    case 'd': sb.Append(pad(t.Day, n)); break;
                    case 'k': sb.Append(pad(t.Hour == 0 ? 24 : t.Hour, n)); break;
                    case 'H': sb.Append(pad(t.Hour, n)); break;
                    case 'm': sb.Append(pad(t.Minute, n)); break;
                    case 's': sb.Append(pad(t.Second, n)); break;
                    case 'S': sb.Append(pad(t.Millisecond, n)); break;
                    case 'E': sb.Append(n >= 4 ? Days[(int)t.DayOfWeek] : ShortDays[(int)t.DayOfWeek]); break;
                    case 'D': sb.Append(pad(t.DayOfYear, n)); break;
                    case 'F': sb.Append(pad((t.Day - 1) / 7 + 1, n)); break;
                    case 'w': sb.Append(pad(Inv.InvariantCulture.Calendar.GetWeekOfYear(t, Sys.Globalization.CalendarWeekRule.FirstDay, Sys.DayOfWeek.Sunday), n)); break;
                    case 'W': sb.Append(pad((t.Day + (int)new Sys.DateTime(t.Year, t.Month, 1).DayOfWeek - 1) / 7 + 1, n)); break;
                    case 'a': sb.Append(t.Hour < 12 ? "AM" : "PM"); break;
                    case 'h': sb.Append(pad(t.Hour % 12 == 0 ? 12 : t.Hour % 12, n)); break;
                    case 'K': sb.Append(pad(t.Hour % 12, n)); break;
                    case 'z': sb.Append(java.util.Calendar.zoneName(t)); break;
                    case 'Z':
                        var off = Sys.TimeZoneInfo.Local.GetUtcOffset(t);
                        sb.Append(off < Sys.TimeSpan.Zero ? '-' : '+').Append(off.ToString("hhmm")); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>Parses from the start of the text; trailing text after the pattern is ignored, as in Java.</summary>
        public override java.util.Date parse(string s)
        {
            if (s == null) throw new java.lang.NullPointerException();
            int year = 1970, month = 0, day = 1, hour = 0, minute = 0, second = 0, ms = 0, pm = -1, h12 = -1;
            Sys.TimeSpan? zone = null;
            int pos = 0;
            for (int f = 0; f < fields.Count; f++)
            {
                var (c, n, text) = fields[f];
                int start = pos;
                if (c == '\0')
                {
                    if (string.CompareOrdinal(s, pos, text, 0, text.Length) != 0) throw fail(s, pos);
                    pos += text.Length; continue;
                }
                bool abut = f + 1 < fields.Count && fields[f + 1].letter != '\0' && isNumeric(fields[f + 1].letter, fields[f + 1].count);
                switch (c)
                {
                    case 'M' when n >= 3:
                        month = matchName(s, ref pos, n >= 4 ? Months : ShortMonths, ShortMonths); if (month < 0) throw fail(s, start); break;
                    case 'E':
                        if (matchName(s, ref pos, Days, ShortDays) < 0) throw fail(s, start); break;
                    case 'a':
                        if (string.Compare(s, pos, "AM", 0, 2, true, Inv.InvariantCulture) == 0) pm = 0;
                        else if (string.Compare(s, pos, "PM", 0, 2, true, Inv.InvariantCulture) == 0) pm = 1;
                        else throw fail(s, start);
                        pos += 2; break;
                    case 'G':
                        if (string.CompareOrdinal(s, pos, "AD", 0, 2) != 0) throw fail(s, start);
                        pos += 2; break;
                    case 'z':
                    case 'Z':
                        zone = parseZone(s, ref pos); if (zone == null) throw fail(s, start); break;
                    default:
                        long v = number(s, ref pos, abut ? n : int.MaxValue);
                        if (pos == start) throw fail(s, start);
                        switch (c)
                        {
                            case 'y':
                                year = (int)v;
                                if (n <= 2 && pos - start == 2 && char.IsDigit(s[start]))
                                {
                                    int now = Sys.DateTime.Now.Year - 80; int century = now / 100 * 100;
                                    year = century + year; if (year < now) year += 100;
                                }
                                break;
                            case 'M': month = (int)v - 1; break;
                            case 'd': day = (int)v; break;
                            case 'k': hour = v == 24 ? 0 : (int)v; break;
                            case 'H': hour = (int)v; break;
                            case 'h': h12 = v == 12 ? 0 : (int)v; break;
                            case 'K': h12 = (int)v; break;
                            case 'm': minute = (int)v; break;
                            case 's': second = (int)v; break;
                            case 'S': ms = (int)v; break;
                        }
                        // Non-lenient parsing checks each field on its own here, so day 31 passes
                        // for any month and "02-30" rolls into March; java.text rejects such a
                        // date when lenient is off.
                        if (!lenient && !inRange(c, v)) throw fail(s, start);
                        break;
                }
            }
            if (h12 >= 0) hour = h12 + (pm == 1 ? 12 : 0);
            else if (pm == 1 && hour < 12) hour += 12;
            var local = new Sys.DateTime(year, 1, 1).AddMonths(month).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(ms);
            long millis = zone.HasValue
                ? (long)((local - zone.Value) - Sys.DateTime.UnixEpoch).TotalMilliseconds
                : java.util.Calendar.fromLocal(local);
            return new java.util.Date(millis);
        }

        private static bool isNumeric(char c, int n) => "yMdkHmsSDFwWhK".IndexOf(c) >= 0 && !(c == 'M' && n >= 3);
        private static bool inRange(char c, long v) => c switch
        {
            'M' => v >= 1 && v <= 12, 'd' => v >= 1 && v <= 31, 'H' => v <= 23, 'k' => v >= 1 && v <= 24,
            'm' or 's' => v <= 59, 'S' => v <= 999, 'h' => v >= 1 && v <= 12, 'K' => v <= 11, _ => true
        };
        private static ParseException fail(string s, int pos) => new ParseException("Unparseable date: \"" + s + "\"", pos);

        private static long number(string s, ref int pos, int max)
        {
            int start = pos; bool neg = false;
            if (pos < s.Length && s[pos] == '-' && max == int.MaxValue) { neg = true; pos++; }
            long v = 0; int digits = 0;
            while (pos < s.Length && digits < max && s[pos] >= '0' && s[pos] <= '9') { v = v * 10 + (s[pos++] - '0'); digits++; }
            if (digits == 0) { pos = start; return 0; }
            return neg ? -v : v;
        }

        private static int matchName(string s, ref int pos, string[] names, string[] shortNames)
        {
            foreach (var arr in new[] { names, shortNames })
                for (int i = 0; i < arr.Length; i++)
                    if (arr[i].Length > 0 && string.Compare(s, pos, arr[i], 0, arr[i].Length, true, Inv.InvariantCulture) == 0 && pos + arr[i].Length <= s.Length)
                    { pos += arr[i].Length; return i; }
            return -1;
        }

        private static Sys.TimeSpan? parseZone(string s, ref int pos)
        {
            int p = pos;
            if (string.CompareOrdinal(s, p, "GMT", 0, 3) == 0 || string.CompareOrdinal(s, p, "UTC", 0, 3) == 0)
            {
                p += 3;
                if (p >= s.Length || (s[p] != '+' && s[p] != '-')) { pos = p; return Sys.TimeSpan.Zero; }
            }
            if (p < s.Length && (s[p] == '+' || s[p] == '-'))
            {
                int sign = s[p] == '-' ? -1 : 1; p++;
                int h = 0, m = 0, d = 0;
                while (p < s.Length && char.IsDigit(s[p]) && d < 2) { h = h * 10 + (s[p++] - '0'); d++; }
                if (d == 0) return null;
                if (p < s.Length && s[p] == ':') p++;
                d = 0;
                while (p < s.Length && char.IsDigit(s[p]) && d < 2) { m = m * 10 + (s[p++] - '0'); d++; }
                pos = p;
                return new Sys.TimeSpan(sign * h, sign * m, 0);
            }
            return null;
        }
    }

    public class MessageFormat
    {
        private readonly string pattern;
        public MessageFormat(string pattern) { this.pattern = pattern; }
        /// <summary>Replaces {n} by the n-th argument's text; '' is a quote and 'text' is taken as it is.</summary>
        public static string format(string pattern, object[] args)
        {
            var sb = new Sys.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    if (i + 1 < pattern.Length && pattern[i + 1] == '\'') { sb.Append('\''); i++; }
                    else quoted = !quoted;
                }
                else if (c == '{' && !quoted)
                {
                    int end = pattern.IndexOf('}', i);
                    if (end < 0) throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
                    string spec = pattern.Substring(i + 1, end - i - 1);
                    int comma = spec.IndexOf(',');
                    int n = java.lang.Integer.parseInt((comma < 0 ? spec : spec.Substring(0, comma)).Trim());
                    if (args == null || n >= args.Length) sb.Append('{').Append(n).Append('}');
                    else sb.Append(args[n] == null ? "null" : args[n] is java.util.Date d ? DateFormat.getDateTimeInstance().format(d) : args[n].ToString());
                    i = end;
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
        public virtual string format(object[] args) => format(pattern, args);
    }
}
