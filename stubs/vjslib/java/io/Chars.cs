// Replacement of the Visual J# runtime: java.io's character streams, PrintStream and PrintWriter.
using Sys = global::System;

namespace java.io
{
    public abstract class Reader
    {
        protected object @lock;
        protected Reader() { @lock = this; }
        public abstract int read(char[] buf, int off, int len);
        public abstract void close();
        public virtual int read() { var c = new char[1]; return read(c, 0, 1) == -1 ? -1 : c[0]; }
        public virtual int read(char[] buf) => read(buf, 0, buf.Length);
        public virtual long skip(long n) { long i = 0; while (i < n && read() != -1) i++; return i; }
        public virtual bool ready() => false;
        public virtual bool markSupported() => false;
        public virtual void mark(int limit) => throw new IOException("mark() not supported");
        public virtual void reset() => throw new IOException("reset() not supported");
        /// <summary>This reader as a System.IO.TextReader, for the .NET parsers.</summary>
        public virtual Sys.IO.TextReader ToTextReader() => new ClrReader(this);
    }

    internal sealed class ClrReader : Sys.IO.TextReader
    {
        private readonly Reader r; private int peeked = -2;
        internal ClrReader(Reader r) { this.r = r; }
        public override int Peek() { if (peeked == -2) peeked = r.read(); return peeked; }
        public override int Read()
        {
            if (peeked != -2) { int c = peeked; peeked = -2; return c; }
            return r.read();
        }
        public override int Read(char[] buffer, int index, int count)
        {
            if (count == 0) return 0;
            if (peeked != -2)
            {
                if (peeked == -1) return 0;
                buffer[index] = (char)peeked; peeked = -2; return 1;
            }
            int n = r.read(buffer, index, count);
            return n < 0 ? 0 : n;
        }
    }

    public abstract class Writer
    {
        protected object @lock;
        protected Writer() { @lock = this; }
        public abstract void write(char[] buf, int off, int len);
        public abstract void flush();
        public abstract void close();
        public virtual void write(int c) => write(new[] { (char)c }, 0, 1);
        public virtual void write(char[] buf) => write(buf, 0, buf.Length);
        public virtual void write(string s) => write(s.ToCharArray(), 0, s.Length);
        public virtual void write(string s, int off, int len) => write(s.ToCharArray(off, len), 0, len);
        public virtual Sys.IO.TextWriter ToTextWriter() => new ClrWriter(this);
    }

    internal sealed class ClrWriter : Sys.IO.TextWriter
    {
        private readonly Writer w;
        internal ClrWriter(Writer w) { this.w = w; }
        public override Sys.Text.Encoding Encoding => Charsets.Default;
        public override void Write(char value) => w.write(value);
        public override void Write(char[] buffer, int index, int count) => w.write(buffer, index, count);
        public override void Write(string value) { if (value != null) w.write(value); }
        public override void Flush() => w.flush();
    }

    public class InputStreamReader : Reader
    {
        private readonly Sys.IO.StreamReader r; private readonly string enc;
        public InputStreamReader(InputStream i) : this(i, Charsets.Default, "UTF8") { }
        public InputStreamReader(InputStream i, string enc) : this(i, Charsets.get(enc), enc) { }
        private InputStreamReader(InputStream i, Sys.Text.Encoding e, string name)
        {
            if (i == null) throw new java.lang.NullPointerException();
            r = new Sys.IO.StreamReader(i.ToStream(), e, false, 8192); enc = name;
        }
        /// <summary>
        /// The name is given back as the caller passed it, whereas Java's getEncoding gives the
        /// charset's historical name.
        /// </summary>
        public virtual string getEncoding() => enc;
        public override int read(char[] b, int off, int len) { if (len == 0) return 0; int n = r.Read(b, off, len); return n == 0 ? -1 : n; }
        public override int read() => r.Read();
        public override bool ready() => r.Peek() >= 0;
        public override void close() => r.Dispose();
    }

    public class FileReader : InputStreamReader
    {
        public FileReader(string name) : base(new FileInputStream(name)) { }
        public FileReader(File f) : base(new FileInputStream(f)) { }
    }

    public class OutputStreamWriter : Writer
    {
        private readonly Sys.IO.StreamWriter w; private readonly OutputStream o; private readonly string enc;
        public OutputStreamWriter(OutputStream o) : this(o, Charsets.Default, "UTF8") { }
        public OutputStreamWriter(OutputStream o, string enc) : this(o, Charsets.get(enc), enc) { }
        private OutputStreamWriter(OutputStream o, Sys.Text.Encoding e, string name)
        {
            if (o == null) throw new java.lang.NullPointerException();
            this.o = o; w = new Sys.IO.StreamWriter(o.ToStream(), e, 8192, true); enc = name;
        }
        public virtual string getEncoding() => enc;
        public override void write(char[] b, int off, int len) => w.Write(b, off, len);
        public override void write(string s) => w.Write(s);
        public override void write(int c) => w.Write((char)c);
        public override void flush() { w.Flush(); o.flush(); }
        public override void close() { w.Flush(); o.close(); }
    }

    public class FileWriter : OutputStreamWriter
    {
        public FileWriter(string name) : base(new FileOutputStream(name)) { }
        public FileWriter(string name, bool append) : base(new FileOutputStream(name, append)) { }
        public FileWriter(File f) : base(new FileOutputStream(f)) { }
    }

    /// <summary>
    /// Unlike Java's BufferedReader, mark and reset are not overridden here, so markSupported gives
    /// false and both throw IOException.
    /// </summary>
    public class BufferedReader : Reader
    {
        private readonly Reader @in; private readonly char[] buf; private int pos, len; private bool skipLF;
        public BufferedReader(Reader r) : this(r, 8192) { }
        /// <summary>
        /// A size of zero or less is raised to 16 rather than rejected with
        /// IllegalArgumentException as in Java.
        /// </summary>
        public BufferedReader(Reader r, int size) { @in = r; buf = new char[Sys.Math.Max(size, 16)]; }

        private bool fill()
        {
            if (pos < len) return true;
            int n = @in.read(buf, 0, buf.Length);
            if (n <= 0) return false;
            pos = 0; len = n; return true;
        }

        public override int read()
        {
            while (true)
            {
                if (!fill()) return -1;
                char c = buf[pos++];
                if (skipLF) { skipLF = false; if (c == '\n') continue; }
                return c;
            }
        }
        public override int read(char[] b, int off, int n)
        {
            if (n == 0) return 0;
            int i = 0;
            while (i < n)
            {
                if (i > 0 && pos >= len && !@in.ready()) break;
                int c = read();
                if (c == -1) break;
                b[off + i++] = (char)c;
            }
            return i == 0 ? -1 : i;
        }
        /// <summary>A line ends at '\n', '\r' or "\r\n"; null at the end of the stream.</summary>
        public virtual string readLine()
        {
            var sb = new Sys.Text.StringBuilder(); bool any = false;
            while (true)
            {
                int c = read();
                if (c == -1) return any ? sb.ToString() : null;
                any = true;
                if (c == '\n') return sb.ToString();
                if (c == '\r') { skipLF = true; return sb.ToString(); }
                sb.Append((char)c);
            }
        }
        public override bool ready() => pos < len || @in.ready();
        /// <summary>
        /// Only the inner reader is closed, and characters already in the buffer can still be read
        /// afterwards, whereas Java's BufferedReader throws IOException on any read after close.
        /// </summary>
        public override void close() => @in.close();
    }

    public class BufferedWriter : Writer
    {
        private readonly Writer @out; private readonly Sys.Text.StringBuilder sb = new();
        public BufferedWriter(Writer w) { @out = w; }
        /// <summary>
        /// The size is ignored: the buffer is flushed once it holds 8192 characters whatever size
        /// is given, and a size of zero or less is not rejected as Java does.
        /// </summary>
        public BufferedWriter(Writer w, int size) { @out = w; }
        public override void write(char[] b, int off, int len) { sb.Append(b, off, len); if (sb.Length >= 8192) flushBuffer(); }
        /// <summary>
        /// A null string appends nothing here, while Java's Writer.write(String) throws
        /// NullPointerException.
        /// </summary>
        public override void write(string s) { sb.Append(s); if (sb.Length >= 8192) flushBuffer(); }
        public override void write(int c) { sb.Append((char)c); if (sb.Length >= 8192) flushBuffer(); }
        public virtual void newLine() => write(java.lang.System.getProperty("line.separator"));
        private void flushBuffer() { if (sb.Length > 0) { @out.write(sb.ToString()); sb.Clear(); } }
        public override void flush() { flushBuffer(); @out.flush(); }
        public override void close() { flushBuffer(); @out.close(); }
    }

    public class StringReader : Reader
    {
        private string s; private int pos, markPos;
        public StringReader(string s) { this.s = s; }
        private void ensureOpen() { if (s == null) throw new IOException("Stream closed"); }
        public override int read() { ensureOpen(); return pos < s.Length ? s[pos++] : -1; }
        public override int read(char[] b, int off, int len)
        {
            ensureOpen();
            if (len == 0) return 0;
            if (pos >= s.Length) return -1;
            int n = Sys.Math.Min(len, s.Length - pos);
            s.CopyTo(pos, b, off, n); pos += n; return n;
        }
        public override long skip(long n) { ensureOpen(); long k = Sys.Math.Max(-pos, Sys.Math.Min(n, s.Length - pos)); pos += (int)k; return k; }
        public override bool ready() { ensureOpen(); return true; }
        public override bool markSupported() => true;
        public override void mark(int limit) { ensureOpen(); markPos = pos; }
        public override void reset() { ensureOpen(); pos = markPos; }
        public override void close() { s = null; }
        public override Sys.IO.TextReader ToTextReader() { ensureOpen(); return new Sys.IO.StringReader(s.Substring(pos)); }
    }

    public class StringWriter : Writer
    {
        private readonly java.lang.StringBuffer buf;
        public StringWriter() { buf = new java.lang.StringBuffer(); }
        public StringWriter(int size) { buf = new java.lang.StringBuffer(size); }
        public override void write(char[] b, int off, int len) => buf.append(b, off, len);
        public override void write(string s) => buf.append(s);
        public override void write(int c) => buf.append((char)c);
        public virtual java.lang.StringBuffer getBuffer() => buf;
        public override void flush() { }
        public override void close() { }
        public override string ToString() => buf.ToString();
    }

    public class PrintWriter : Writer
    {
        protected Writer @out; private readonly bool autoFlush; private bool error;
        public PrintWriter(Writer w) : this(w, false) { }
        public PrintWriter(Writer w, bool autoFlush) { @out = w; this.autoFlush = autoFlush; }
        public PrintWriter(OutputStream o) : this(new OutputStreamWriter(o), false) { }
        public PrintWriter(OutputStream o, bool autoFlush) : this(new OutputStreamWriter(o), autoFlush) { }

        public override void write(char[] b, int off, int len) { try { @out.write(b, off, len); } catch (IOException) { error = true; } }
        public override void write(string s) { try { @out.write(s); } catch (IOException) { error = true; } }
        public override void write(int c) { try { @out.write(c); } catch (IOException) { error = true; } }
        public override void flush() { try { @out.flush(); } catch (IOException) { error = true; } }
        public override void close() { try { @out.close(); } catch (IOException) { error = true; } }
        public virtual bool checkError() { flush(); return error; }

        public virtual void print(string s) => write(s ?? "null");
        public virtual void print(object o) => write(java.lang.StringHelper.valueOf(o));
        public virtual void print(char c) => write(c);
        public virtual void print(int i) => write(i.ToString());
        public virtual void print(long l) => write(l.ToString());
        public virtual void print(bool b) => write(b ? "true" : "false");
        public virtual void print(double d) => write(java.lang.Double.toString(d));
        public virtual void print(char[] c) => write(c);
        public virtual void println() { write(java.lang.System.getProperty("line.separator")); if (autoFlush) flush(); }
        public virtual void println(string s) { print(s); println(); }
        public virtual void println(object o) { print(o); println(); }
        public virtual void println(char c) { print(c); println(); }
        public virtual void println(int i) { print(i); println(); }
        public virtual void println(long l) { print(l); println(); }
        public virtual void println(bool b) { print(b); println(); }
        public virtual void println(double d) { print(d); println(); }
        public virtual void println(char[] c) { print(c); println(); }
    }

    public class PrintStream : FilterOutputStream
    {
        private readonly bool autoFlush; private bool error; private readonly Sys.Text.Encoding enc = Charsets.Default;
        public PrintStream(OutputStream o) : this(o, false) { }
        public PrintStream(OutputStream o, bool autoFlush) : base(o) { this.autoFlush = autoFlush; }

        public override void write(int b) { try { @out.write(b); if (autoFlush && b == '\n') @out.flush(); } catch (IOException) { error = true; } }
        public override void write(sbyte[] b, int off, int len) { try { @out.write(b, off, len); if (autoFlush) @out.flush(); } catch (IOException) { error = true; } }
        public override void flush() { try { @out.flush(); } catch (IOException) { error = true; } }
        public override void close() { try { @out.close(); } catch (IOException) { error = true; } }
        public virtual bool checkError() { flush(); return error; }

        private void text(string s)
        {
            var b = Charsets.s(enc.GetBytes(s));
            try { @out.write(b, 0, b.Length); if (autoFlush && s.IndexOf('\n') >= 0) @out.flush(); } catch (IOException) { error = true; }
        }
        public virtual void print(string s) => text(s ?? "null");
        public virtual void print(object o) => text(java.lang.StringHelper.valueOf(o));
        public virtual void print(char c) => text(c.ToString());
        public virtual void print(int i) => text(i.ToString());
        public virtual void print(long l) => text(l.ToString());
        public virtual void print(bool b) => text(b ? "true" : "false");
        public virtual void print(double d) => text(java.lang.Double.toString(d));
        public virtual void print(char[] c) => text(new string(c));
        public virtual void println() => text(java.lang.System.getProperty("line.separator"));
        public virtual void println(string s) => text((s ?? "null") + java.lang.System.getProperty("line.separator"));
        public virtual void println(object o) => println(java.lang.StringHelper.valueOf(o));
        public virtual void println(char c) => println(c.ToString());
        public virtual void println(int i) => println(i.ToString());
        public virtual void println(long l) => println(l.ToString());
        public virtual void println(bool b) => println(b ? "true" : "false");
        public virtual void println(double d) => println(java.lang.Double.toString(d));
        public virtual void println(char[] c) => println(new string(c));
    }
}

namespace java.lang
{
    internal static class StringHelper
    {
        internal static string valueOf(object o) => com.ms.vjsharp.lang.StringImpl.valueOf(o);
    }
}
