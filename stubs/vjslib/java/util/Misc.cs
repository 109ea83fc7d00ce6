// Replacement of the Visual J# runtime: java.util's Properties, StringTokenizer, Date, Calendar, BitSet and events.
using Sys = global::System;

namespace java.util
{
    public class Properties : Hashtable
    {
        protected Properties defaults;
        public Properties() { }
        public Properties(Properties defaults) { this.defaults = defaults; }
        public virtual string getProperty(string key) => get(key) as string ?? defaults?.getProperty(key);
        public virtual string getProperty(string key, string def) => getProperty(key) ?? def;
        public virtual object setProperty(string key, string value) => put(key, value);
        public virtual Enumeration propertyNames() => keys();

        /// <summary>Reads "key=value" / "key: value" lines (ISO-8859-1, '#' and '!' comments, '\' continuations and escapes).</summary>
        public virtual void load(java.io.InputStream input)
        {
            var r = new java.io.BufferedReader(new java.io.InputStreamReader(input, "ISO-8859-1"));
            string line;
            while ((line = r.readLine()) != null)
            {
                line = line.TrimStart();
                if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
                while (endsWithContinuation(line))
                {
                    string next = r.readLine();
                    line = line.Substring(0, line.Length - 1) + (next == null ? "" : next.TrimStart());
                    if (next == null) break;
                }
                int i = 0; var key = new Sys.Text.StringBuilder();
                while (i < line.Length && line[i] != '=' && line[i] != ':' && !char.IsWhiteSpace(line[i]))
                {
                    if (line[i] == '\\' && i + 1 < line.Length) i = unescape(line, i, key); else key.Append(line[i++]);
                }
                while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
                if (i < line.Length && (line[i] == '=' || line[i] == ':')) i++;
                while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
                var value = new Sys.Text.StringBuilder();
                while (i < line.Length)
                {
                    if (line[i] == '\\' && i + 1 < line.Length) i = unescape(line, i, value); else value.Append(line[i++]);
                }
                put(key.ToString(), value.ToString());
            }
        }

        private static bool endsWithContinuation(string line)
        {
            int n = 0;
            for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--) n++;
            return n % 2 == 1;
        }

        private static int unescape(string s, int i, Sys.Text.StringBuilder sb)
        {
            char c = s[i + 1];
            switch (c)
            {
                case 't': sb.Append('\t'); return i + 2;
                case 'n': sb.Append('\n'); return i + 2;
                case 'r': sb.Append('\r'); return i + 2;
                case 'f': sb.Append('\f'); return i + 2;
                case 'u' when i + 6 <= s.Length:
                    sb.Append((char)Sys.Convert.ToInt32(s.Substring(i + 2, 4), 16)); return i + 6;
                default: sb.Append(c); return i + 2;
            }
        }

        public virtual void store(java.io.OutputStream output, string header)
        {
            var w = new java.io.BufferedWriter(new java.io.OutputStreamWriter(output, "ISO-8859-1"));
            if (header != null) { w.write("#" + header); w.newLine(); }
            w.write("#" + new Date().ToString()); w.newLine();
            for (var e = keys(); e.hasMoreElements();)
            {
                string k = (string)e.nextElement();
                w.write(escape(k, true) + "=" + escape((string)get(k), false)); w.newLine();
            }
            w.flush();
        }

        private static string escape(string s, bool key)
        {
            var sb = new Sys.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '=': case ':': case '#': case '!': sb.Append('\\').Append(c); break;
                    case ' ': sb.Append(key || i == 0 ? "\\ " : " "); break;
                    default:
                        if (c < 0x20 || c > 0x7e) sb.Append("\\u").Append(((int)c).ToString("X4")); else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }

    public class StringTokenizer : Enumeration
    {
        private readonly string str; private string delims; private readonly bool returnDelims; private int pos;
        public StringTokenizer(string str) : this(str, " \t\n\r\f", false) { }
        public StringTokenizer(string str, string delim) : this(str, delim, false) { }
        public StringTokenizer(string str, string delim, bool returnDelims)
        {
            if (str == null) throw new java.lang.NullPointerException();
            this.str = str; delims = delim; this.returnDelims = returnDelims;
        }
        /// <summary>
        /// A null delimiter string counts as no delimiters in this stub, so the whole remaining
        /// string becomes one token, whereas Java's StringTokenizer throws NullPointerException
        /// once tokens are read.
        /// </summary>
        private bool isDelim(char c) => delims != null && delims.IndexOf(c) >= 0;
        private int skip(int p) { if (!returnDelims) while (p < str.Length && isDelim(str[p])) p++; return p; }
        private int scan(int p)
        {
            int start = p;
            while (p < str.Length && !isDelim(str[p])) p++;
            if (returnDelims && start == p && p < str.Length) p++;
            return p;
        }
        public virtual bool hasMoreTokens() => skip(pos) < str.Length;
        public virtual string nextToken()
        {
            pos = skip(pos);
            if (pos >= str.Length) throw new NoSuchElementException();
            int start = pos; pos = scan(pos);
            return str.Substring(start, pos - start);
        }
        public virtual string nextToken(string delim) { delims = delim; return nextToken(); }
        public virtual int countTokens()
        {
            int n = 0, p = pos;
            while (true) { p = skip(p); if (p >= str.Length) return n; p = scan(p); n++; }
        }
        public virtual bool hasMoreElements() => hasMoreTokens();
        public virtual object nextElement() => nextToken();
    }

    public class Date : java.lang.Cloneable, java.lang.Comparable
    {
        private long millis;
        public Date() { millis = java.lang.System.currentTimeMillis(); }
        public Date(long millis) { this.millis = millis; }
        public virtual long getTime() => millis;
        public virtual void setTime(long t) { millis = t; }
        public virtual bool before(Date d) => millis < d.millis;
        public virtual bool after(Date d) => millis > d.millis;
        public virtual int compareTo(object o) => millis.CompareTo(((Date)o).millis);
        public override bool Equals(object o) => o is Date d && d.getTime() == getTime();
        public override int GetHashCode() => (int)(millis ^ (millis >> 32));
        internal Sys.DateTime local() => Calendar.toLocal(millis);
        /// <summary>Java's form, e.g. "Tue Mar 04 10:15:00 UTC 2025".</summary>
        public override string ToString()
        {
            var d = local();
            // Java prints the zone's short name, such as "PST"; this stub prints "UTC" only for a
            // zone with zero offset and no daylight saving, and otherwise "GMT+hh:mm", e.g.
            // "GMT-08:00".
            return d.ToString("ddd MMM dd HH:mm:ss ", Sys.Globalization.CultureInfo.InvariantCulture) + Calendar.zoneName(d) + d.ToString(" yyyy", Sys.Globalization.CultureInfo.InvariantCulture);
        }
        public virtual object clone() => MemberwiseClone();
    }

    /// <summary>Calendar fields over the local time zone, with Java's lenient set, add and roll.</summary>
    public abstract class Calendar : java.lang.Cloneable
    {
        public const int ERA = 0, YEAR = 1, MONTH = 2, WEEK_OF_YEAR = 3, WEEK_OF_MONTH = 4, DATE = 5, DAY_OF_MONTH = 5,
            DAY_OF_YEAR = 6, DAY_OF_WEEK = 7, DAY_OF_WEEK_IN_MONTH = 8, AM_PM = 9, HOUR = 10, HOUR_OF_DAY = 11,
            MINUTE = 12, SECOND = 13, MILLISECOND = 14, ZONE_OFFSET = 15, DST_OFFSET = 16;
        public const int JANUARY = 0, DECEMBER = 11, SUNDAY = 1, SATURDAY = 7, AM = 0, PM = 1;

        internal static Sys.DateTime toLocal(long millis) =>
            Sys.TimeZoneInfo.ConvertTimeFromUtc(Sys.DateTime.UnixEpoch.AddMilliseconds(millis), Sys.TimeZoneInfo.Local);
        internal static long fromLocal(Sys.DateTime local) =>
            (long)(Sys.TimeZoneInfo.ConvertTimeToUtc(Sys.DateTime.SpecifyKind(local, Sys.DateTimeKind.Unspecified), Sys.TimeZoneInfo.Local) - Sys.DateTime.UnixEpoch).TotalMilliseconds;
        internal static string zoneName(Sys.DateTime local)
        {
            var tz = Sys.TimeZoneInfo.Local;
            if (tz.BaseUtcOffset == Sys.TimeSpan.Zero && !tz.SupportsDaylightSavingTime) return "UTC";
            var off = tz.GetUtcOffset(local);
            return "GMT" + (off < Sys.TimeSpan.Zero ? "-" : "+") + off.ToString("hh\\:mm");
        }

        protected Sys.DateTime t;
        protected Calendar() { t = toLocal(java.lang.System.currentTimeMillis()); }
        public static Calendar getInstance() => new GregorianCalendar();

        public Date getTime() => new Date(fromLocal(t));
        public void setTime(Date d) { t = toLocal(d.getTime()); }
        public long getTimeInMillis() => fromLocal(t);
        public void setTimeInMillis(long m) { t = toLocal(m); }

        /// <summary>
        /// WEEK_OF_YEAR comes from .NET's GetWeekOfYear, which counts up to 53 within the year, so
        /// Tuesday 31 December 2024 gives 53 here, while Java's US calendar gives 1 for a week that
        /// ends in the next year.
        /// </summary>
        public int get(int field) => field switch
        {
            ERA => 1,
            YEAR => t.Year,
            MONTH => t.Month - 1,
            DATE => t.Day,
            DAY_OF_YEAR => t.DayOfYear,
            DAY_OF_WEEK => (int)t.DayOfWeek + 1,
            DAY_OF_WEEK_IN_MONTH => (t.Day - 1) / 7 + 1,
            WEEK_OF_YEAR => Sys.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(t, Sys.Globalization.CalendarWeekRule.FirstDay, Sys.DayOfWeek.Sunday),
            WEEK_OF_MONTH => (t.Day + (int)new Sys.DateTime(t.Year, t.Month, 1).DayOfWeek - 1) / 7 + 1,
            AM_PM => t.Hour < 12 ? AM : PM,
            HOUR => t.Hour % 12,
            HOUR_OF_DAY => t.Hour,
            MINUTE => t.Minute,
            SECOND => t.Second,
            MILLISECOND => t.Millisecond,
            ZONE_OFFSET => (int)Sys.TimeZoneInfo.Local.BaseUtcOffset.TotalMilliseconds,
            DST_OFFSET => (int)(Sys.TimeZoneInfo.Local.GetUtcOffset(t) - Sys.TimeZoneInfo.Local.BaseUtcOffset).TotalMilliseconds,
            _ => throw new java.lang.ArrayIndexOutOfBoundsException(field)
        };

        /// <summary>Lenient: an out-of-range value carries into the larger fields.</summary>
        public void set(int field, int value) => t = t + delta(field, value - get(field));
        public void set(int year, int month, int date) { t = new Sys.DateTime(year, 1, 1, t.Hour, t.Minute, t.Second, t.Millisecond).AddMonths(month).AddDays(date - 1); }
        public void set(int year, int month, int date, int hour, int minute) { set(year, month, date); t = t.Date.AddHours(hour).AddMinutes(minute).AddSeconds(t.Second).AddMilliseconds(t.Millisecond); }
        public void set(int year, int month, int date, int hour, int minute, int second) { set(year, month, date); t = t.Date.AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(t.Millisecond); }

        /// <summary>
        /// YEAR and MONTH go through AddYears and AddMonths, which pin the day to the month's last
        /// day, so set(MONTH, 1) on 31 January gives 28 or 29 February here, while Java's lenient
        /// set gives a day in March. ERA, ZONE_OFFSET, DST_OFFSET and unknown fields leave t
        /// unchanged, so add on them does nothing, where Java's add throws
        /// IllegalArgumentException.
        /// </summary>
        private Sys.TimeSpan delta(int field, int amount)
        {
            Sys.DateTime n = field switch
            {
                YEAR => t.AddYears(amount),
                MONTH => t.AddMonths(amount),
                DATE or DAY_OF_YEAR or DAY_OF_WEEK => t.AddDays(amount),
                WEEK_OF_YEAR or WEEK_OF_MONTH or DAY_OF_WEEK_IN_MONTH => t.AddDays(7 * amount),
                AM_PM => t.AddHours(12 * amount),
                HOUR or HOUR_OF_DAY => t.AddHours(amount),
                MINUTE => t.AddMinutes(amount),
                SECOND => t.AddSeconds(amount),
                MILLISECOND => t.AddMilliseconds(amount),
                _ => t
            };
            return n - t;
        }

        public void add(int field, int amount) => t = t + delta(field, amount);

        /// <summary>Adds one unit up or down without changing larger fields (HOUR stays within its AM/PM half).</summary>
        public void roll(int field, bool up) => roll(field, up ? 1 : -1);
        public void roll(int field, int amount)
        {
            int min = 0, max;
            switch (field)
            {
                case HOUR: max = 11; break;
                case HOUR_OF_DAY: max = 23; break;
                case MINUTE: case SECOND: max = 59; break;
                case MILLISECOND: max = 999; break;
                case MONTH: max = 11; break;
                case DATE: min = 1; max = Sys.DateTime.DaysInMonth(t.Year, t.Month); break;
                case YEAR: t = t.AddYears(amount); return;
                // Fields not listed here, such as DAY_OF_YEAR, DAY_OF_WEEK and AM_PM, are added
                // with carry in this stub, so rolling DAY_OF_YEAR up from 31 December reaches 1
                // January of the next year, while Java wraps within the same year.
                default: add(field, amount); return;
            }
            int range = max - min + 1;
            int v = ((get(field) - min + amount) % range + range) % range + min;
            if (field == MONTH)
            {
                int day = Sys.Math.Min(t.Day, Sys.DateTime.DaysInMonth(t.Year, v + 1));
                t = new Sys.DateTime(t.Year, v + 1, day, t.Hour, t.Minute, t.Second, t.Millisecond);
            }
            else set(field, v);
        }

        public bool before(object o) => o is Calendar c && getTimeInMillis() < c.getTimeInMillis();
        public bool after(object o) => o is Calendar c && getTimeInMillis() > c.getTimeInMillis();
        public virtual object clone() => MemberwiseClone();
    }

    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar() { }
        /// <summary>
        /// DateTime only holds years 1 to 9999 and throws ArgumentOutOfRangeException outside them,
        /// while Java's GregorianCalendar accepts far wider years.
        /// </summary>
        public GregorianCalendar(int year, int month, int date) { t = new Sys.DateTime(year, 1, 1).AddMonths(month).AddDays(date - 1); }
        public GregorianCalendar(int year, int month, int date, int hour, int minute, int second) : this(year, month, date) { t = t.AddHours(hour).AddMinutes(minute).AddSeconds(second); }
    }

    public class BitSet : java.lang.Cloneable
    {
        private Sys.Collections.BitArray bits;
        public BitSet() : this(64) { }
        public BitSet(int n) { if (n < 0) throw new java.lang.NegativeArraySizeException(n.ToString()); bits = new Sys.Collections.BitArray(n); }
        private void grow(int i) { if (i >= bits.Length) bits.Length = Sys.Math.Max(i + 1, bits.Length * 2); }
        public virtual void set(int i) { if (i < 0) throw new java.lang.IndexOutOfBoundsException(i.ToString()); grow(i); bits[i] = true; }
        public virtual void clear(int i) { if (i < 0) throw new java.lang.IndexOutOfBoundsException(i.ToString()); if (i < bits.Length) bits[i] = false; }
        public virtual bool get(int i) { if (i < 0) throw new java.lang.IndexOutOfBoundsException(i.ToString()); return i < bits.Length && bits[i]; }
        /// <summary>
        /// This is the exact requested length here, so new BitSet(10).size() gives 10, while Java
        /// rounds up to whole 64-bit words and gives 64.
        /// </summary>
        public virtual int size() => bits.Length;
        public virtual object clone() { var c = (BitSet)MemberwiseClone(); c.bits = new Sys.Collections.BitArray(bits); return c; }
    }

    public interface EventListener { }

    public class EventObject
    {
        [Sys.NonSerialized] protected object source;
        public EventObject(object source)
        {
            if (source == null) throw new java.lang.IllegalArgumentException("null source");
            this.source = source;
        }
        public virtual object getSource() => source;
        public override string ToString() => GetType().FullName + "[source=" + source + "]";
    }
}
