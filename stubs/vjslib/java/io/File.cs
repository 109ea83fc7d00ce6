// Replacement of the Visual J# runtime: java.io.File, FilenameFilter and StreamTokenizer.
using Sys = global::System;
using IO = global::System.IO;

namespace java.io
{
    public interface FilenameFilter { bool accept(File dir, string name); }

    public class File : java.lang.Comparable
    {
        public static readonly char separatorChar = IO.Path.DirectorySeparatorChar;
        public static readonly string separator = separatorChar.ToString();
        public static readonly char pathSeparatorChar = IO.Path.PathSeparator;
        public static readonly string pathSeparator = pathSeparatorChar.ToString();
        private readonly string path;

        public File(string path)
        {
            if (path == null) throw new java.lang.NullPointerException();
            this.path = normalize(path);
        }
        public File(string parent, string child) : this(parent == null ? child : join(parent, child)) { }
        public File(File parent, string child) : this(parent == null ? child : join(parent.path, child)) { }

        private static string join(string parent, string child)
        {
            if (child == null) throw new java.lang.NullPointerException();
            if (parent.Length == 0) return separator + child;
            return parent.EndsWith(separator) ? parent + child : parent + separator + child;
        }
        /// <summary>
        /// Only separatorChar is collapsed and trimmed; on Windows Java's File also turns each '/'
        /// into '\', which this leaves as it is.
        /// </summary>
        private static string normalize(string p)
        {
            while (p.Contains(separator + separator)) p = p.Replace(separator + separator, separator);
            return p.Length > 1 && p.EndsWith(separator) ? p.Substring(0, p.Length - 1) : p;
        }

        public virtual string getPath() => path;
        public virtual string getName() { int i = path.LastIndexOf(separatorChar); return i < 0 ? path : path.Substring(i + 1); }
        public virtual string getParent()
        {
            int i = path.LastIndexOf(separatorChar);
            if (i < 0) return null;
            return i == 0 ? (path.Length > 1 ? separator : null) : path.Substring(0, i);
        }
        public virtual File getParentFile() { string p = getParent(); return p == null ? null : new File(p); }
        /// <summary>
        /// Path.IsPathRooted is true on Windows for a path such as \dir that has no drive, which
        /// Java's isAbsolute counts as not absolute.
        /// </summary>
        public virtual bool isAbsolute() => IO.Path.IsPathRooted(path);
        /// <summary>
        /// Path.GetFullPath also drops "." and ".." parts, which Java's getAbsolutePath leaves in
        /// place.
        /// </summary>
        public virtual string getAbsolutePath() => IO.Path.GetFullPath(path.Length == 0 ? "." : path).TrimEnd(separatorChar) is var a && a.Length > 0 ? a : separator;
        public virtual File getAbsoluteFile() => new File(getAbsolutePath());
        /// <summary>
        /// Symbolic links are not resolved, whereas Java's getCanonicalPath resolves them.
        /// </summary>
        public virtual string getCanonicalPath() => getAbsolutePath();
        public virtual File getCanonicalFile() => new File(getCanonicalPath());

        public virtual bool exists() => IO.File.Exists(path) || IO.Directory.Exists(path);
        public virtual bool isDirectory() => IO.Directory.Exists(path);
        public virtual bool isFile() => IO.File.Exists(path);
        /// <summary>
        /// Only existence is checked, not read permission as in Java's canRead.
        /// </summary>
        public virtual bool canRead() => exists();
        public virtual bool canWrite() => exists() && (isDirectory() || !new IO.FileInfo(path).IsReadOnly);
        public virtual long length() => isFile() ? new IO.FileInfo(path).Length : 0L;
        public virtual long lastModified() =>
            exists() ? (long)(IO.File.GetLastWriteTimeUtc(path) - Sys.DateTime.UnixEpoch).TotalMilliseconds : 0L;
        public virtual bool setLastModified(long t)
        {
            if (!exists()) return false;
            IO.File.SetLastWriteTimeUtc(path, Sys.DateTime.UnixEpoch.AddMilliseconds(t)); return true;
        }

        public virtual string[] list()
        {
            if (!isDirectory()) return null;
            try { return Sys.Array.ConvertAll(IO.Directory.GetFileSystemEntries(path), p => IO.Path.GetFileName(p)); }
            catch (Sys.Exception) { return null; }
        }
        public virtual string[] list(FilenameFilter filter)
        {
            string[] all = list();
            if (all == null || filter == null) return all;
            return Sys.Array.FindAll(all, n => filter.accept(this, n));
        }
        public virtual File[] listFiles() { string[] n = list(); return n == null ? null : Sys.Array.ConvertAll(n, x => new File(this, x)); }
        public virtual File[] listFiles(FilenameFilter filter) { string[] n = list(filter); return n == null ? null : Sys.Array.ConvertAll(n, x => new File(this, x)); }

        public virtual bool mkdir()
        {
            if (exists()) return false;
            string p = getParent();
            if (p != null && !IO.Directory.Exists(p)) return false;
            try { IO.Directory.CreateDirectory(path); return true; } catch (Sys.Exception) { return false; }
        }
        public virtual bool mkdirs()
        {
            if (exists()) return false;
            try { IO.Directory.CreateDirectory(path); return true; } catch (Sys.Exception) { return false; }
        }
        public virtual bool delete()
        {
            try
            {
                if (IO.File.Exists(path)) { IO.File.Delete(path); return true; }
                if (IO.Directory.Exists(path)) { IO.Directory.Delete(path, false); return true; }
            }
            catch (Sys.Exception) { }
            return false;
        }
        public virtual bool renameTo(File dest)
        {
            try
            {
                if (IO.File.Exists(path)) { IO.File.Move(path, dest.path); return true; }
                if (IO.Directory.Exists(path)) { IO.Directory.Move(path, dest.path); return true; }
            }
            catch (Sys.Exception) { }
            return false;
        }
        public virtual bool createNewFile()
        {
            if (exists()) return false;
            try { using (new IO.FileStream(path, IO.FileMode.CreateNew)) { } return true; }
            catch (IO.IOException e) { throw new IOException(e.Message); }
        }

        public virtual int compareTo(object o) => string.CompareOrdinal(path, ((File)o).path);
        /// <summary>
        /// Paths are compared by exact ordinal text, so on Windows "A.txt" and "a.txt" differ here
        /// while Java's File treats them as equal.
        /// </summary>
        public override bool Equals(object o) => o is File f && f.path == path;
        /// <summary>
        /// .NET randomises string hash codes per process, so this value differs from Java's
        /// File.hashCode and from one run to the next.
        /// </summary>
        public override int GetHashCode() => path.GetHashCode() ^ 1234321;
        public override string ToString() => path;
    }

    /// <summary>Splits a character stream into numbers, words, quoted strings and single characters.</summary>
    public class StreamTokenizer
    {
        public const int TT_EOF = -1, TT_EOL = '\n', TT_NUMBER = -2, TT_WORD = -3;
        private const int TT_NOTHING = -4;
        private const byte WHITE = 1, DIGIT = 2, ALPHA = 4, QUOTE = 8, COMMENT = 16;

        public int ttype = TT_NOTHING;
        public string sval;
        public double nval;

        private readonly Reader reader;
        private readonly byte[] ctype = new byte[256];
        private bool pushedBack, eolSignificant, slashSlash, slashStar, lowerCase;
        private int peekc = NEED_CHAR;
        private const int NEED_CHAR = int.MaxValue, SKIP_LF = int.MaxValue - 1;
        private int line = 1;

        public StreamTokenizer(Reader r)
        {
            reader = r ?? throw new java.lang.NullPointerException();
            wordChars('a', 'z'); wordChars('A', 'Z'); wordChars(128 + 32, 255);
            whitespaceChars(0, ' ');
            commentChar('/'); quoteChar('"'); quoteChar('\'');
            parseNumbers();
        }

        private byte type(int c) => c < 256 ? ctype[c] : ALPHA;
        public void resetSyntax() => Sys.Array.Clear(ctype);
        public void wordChars(int lo, int hi) { for (int i = Sys.Math.Max(lo, 0); i <= hi && i < 256; i++) ctype[i] |= ALPHA; }
        public void whitespaceChars(int lo, int hi) { for (int i = Sys.Math.Max(lo, 0); i <= hi && i < 256; i++) ctype[i] = WHITE; }
        public void ordinaryChars(int lo, int hi) { for (int i = Sys.Math.Max(lo, 0); i <= hi && i < 256; i++) ctype[i] = 0; }
        public void ordinaryChar(int c) { if (c >= 0 && c < 256) ctype[c] = 0; }
        public void commentChar(int c) { if (c >= 0 && c < 256) ctype[c] = COMMENT; }
        public void quoteChar(int c) { if (c >= 0 && c < 256) ctype[c] = QUOTE; }
        public void parseNumbers() { for (int i = '0'; i <= '9'; i++) ctype[i] |= DIGIT; ctype['.'] |= DIGIT; ctype['-'] |= DIGIT; }
        public void eolIsSignificant(bool f) => eolSignificant = f;
        public void slashStarComments(bool f) => slashStar = f;
        public void slashSlashComments(bool f) => slashSlash = f;
        public void lowerCaseMode(bool f) => lowerCase = f;
        public void pushBack() { if (ttype != TT_NOTHING) pushedBack = true; }
        public int lineno() => line;

        private int read() => reader.read();

        public int nextToken()
        {
            if (pushedBack) { pushedBack = false; return ttype; }
            sval = null;
            int c = peekc;
            if (c < 0) c = NEED_CHAR;
            if (c == SKIP_LF) { c = read(); if (c < 0) return ttype = TT_EOF; if (c == '\n') c = NEED_CHAR; }
            if (c == NEED_CHAR) { c = read(); if (c < 0) return ttype = TT_EOF; }
            ttype = c;
            peekc = NEED_CHAR;

            byte ct = type(c);
            while ((ct & WHITE) != 0)
            {
                if (c == '\r')
                {
                    line++;
                    if (eolSignificant) { peekc = SKIP_LF; return ttype = TT_EOL; }
                    c = read();
                    if (c == '\n') c = read();
                }
                else
                {
                    if (c == '\n') { line++; if (eolSignificant) return ttype = TT_EOL; }
                    c = read();
                }
                if (c < 0) return ttype = TT_EOF;
                ct = type(c);
            }

            if ((ct & DIGIT) != 0)
            {
                bool neg = false;
                if (c == '-')
                {
                    c = read();
                    if (c != '.' && (c < '0' || c > '9')) { peekc = c; return ttype = '-'; }
                    neg = true;
                }
                double v = 0; int decexp = 0, seendot = 0;
                while (true)
                {
                    if (c == '.' && seendot == 0) seendot = 1;
                    else if (c >= '0' && c <= '9') { v = v * 10 + (c - '0'); decexp += seendot; }
                    else break;
                    c = read();
                }
                peekc = c;
                if (decexp != 0) v /= Sys.Math.Pow(10, decexp);
                nval = neg ? -v : v;
                return ttype = TT_NUMBER;
            }

            if ((ct & ALPHA) != 0)
            {
                var sb = new Sys.Text.StringBuilder();
                do { sb.Append((char)c); c = read(); ct = c < 0 ? WHITE : type(c); } while ((ct & (ALPHA | DIGIT)) != 0);
                peekc = c;
                sval = lowerCase ? sb.ToString().ToLowerInvariant() : sb.ToString();
                return ttype = TT_WORD;
            }

            if ((ct & QUOTE) != 0)
            {
                ttype = c;
                var sb = new Sys.Text.StringBuilder();
                int d = read();
                while (d >= 0 && d != ttype && d != '\n' && d != '\r')
                {
                    if (d == '\\')
                    {
                        c = read();
                        int first = c;
                        if (c >= '0' && c <= '7')
                        {
                            c -= '0'; int c2 = read();
                            if (c2 >= '0' && c2 <= '7')
                            {
                                c = (c << 3) + (c2 - '0'); c2 = read();
                                if (c2 >= '0' && c2 <= '7' && first <= '3') { c = (c << 3) + (c2 - '0'); d = read(); }
                                else d = c2;
                            }
                            else d = c2;
                        }
                        else
                        {
                            c = c switch { 'a' => 7, 'b' => '\b', 'f' => '\f', 'n' => '\n', 'r' => '\r', 't' => '\t', 'v' => 11, _ => c };
                            d = read();
                        }
                    }
                    else { c = d; d = read(); }
                    sb.Append((char)c);
                }
                peekc = d == ttype ? NEED_CHAR : d;
                sval = sb.ToString();
                return ttype;
            }

            if (c == '/' && (slashSlash || slashStar))
            {
                c = read();
                if (c == '*' && slashStar)
                {
                    int prev = 0;
                    while ((c = read()) != '/' || prev != '*')
                    {
                        if (c == '\n') line++;
                        if (c < 0) return ttype = TT_EOF;
                        prev = c;
                    }
                    return nextToken();
                }
                if (c == '/' && slashSlash)
                {
                    while ((c = read()) != '\n' && c != '\r' && c >= 0) { }
                    peekc = c;
                    return nextToken();
                }
                if ((ctype['/'] & COMMENT) != 0)
                {
                    while (c != '\n' && c != '\r' && c >= 0) c = read();
                    peekc = c;
                    return nextToken();
                }
                peekc = c;
                return ttype = '/';
            }

            if ((ct & COMMENT) != 0)
            {
                while ((c = read()) != '\n' && c != '\r' && c >= 0) { }
                peekc = c;
                return nextToken();
            }
            return ttype = c;
        }

        /// <summary>
        /// Unlike Java's toString, a quoted string shows its quote character instead of sval, the
        /// state before any token shows as a character rather than NOTHING, and a whole number
        /// prints as n=3 where Java prints n=3.0.
        /// </summary>
        public override string ToString() => ttype switch
        {
            TT_EOF => "Token[EOF], line " + line,
            TT_EOL => "Token[EOL], line " + line,
            TT_WORD => "Token[" + sval + "], line " + line,
            TT_NUMBER => "Token[n=" + nval + "], line " + line,
            _ => "Token['" + (char)ttype + "'], line " + line
        };
    }
}
