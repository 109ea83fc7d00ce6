// Replacement of the Visual J# runtime: java.io's byte streams over System.IO.
using Sys = global::System;

namespace java.io
{
    public interface Serializable { }

    public class IOException : java.lang.Exception
    {
        public IOException() { }
        public IOException(string m) : base(m) { }
        public IOException(string m, java.lang.Throwable c) : base(m, c) { }
    }
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string m) : base(m) { }
    }
    public class EOFException : IOException
    {
        public EOFException() { }
        public EOFException(string m) : base(m) { }
    }
    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException() { }
        public UnsupportedEncodingException(string m) : base(m) { }
    }

    /// <summary>Java charset names to .NET encodings (no byte order mark written).</summary>
    public static class Charsets
    {
        static Charsets() { Sys.Text.Encoding.RegisterProvider(Sys.Text.CodePagesEncodingProvider.Instance); }
        public static readonly Sys.Text.Encoding Default = new Sys.Text.UTF8Encoding(false);
        public static Sys.Text.Encoding get(string name)
        {
            if (name == null) throw new java.lang.NullPointerException("charsetName");
            switch (name.ToUpperInvariant().Replace('_', '-'))
            {
                case "UTF8": case "UTF-8": return Default;
                case "ISO8859-1": case "ISO-8859-1": case "LATIN1": case "8859-1": return Sys.Text.Encoding.Latin1;
                case "ASCII": case "US-ASCII": return Sys.Text.Encoding.ASCII;
                // Java's UTF-16 encoder writes a big-endian byte order mark before the text. This
                // stub maps UTF-16 and UNICODE to a big-endian UnicodeEncoding that writes none.
                case "UTF-16": case "UNICODE": return new Sys.Text.UnicodeEncoding(true, false);
                case "UTF-16LE": case "UNICODELITTLEUNMARKED": return new Sys.Text.UnicodeEncoding(false, false);
                case "UTF-16BE": case "UNICODEBIGUNMARKED": return new Sys.Text.UnicodeEncoding(true, false);
                case "CP1252": case "WINDOWS-1252": return Sys.Text.Encoding.GetEncoding(1252);
            }
            try { return Sys.Text.Encoding.GetEncoding(name); }
            catch (Sys.ArgumentException) { throw new UnsupportedEncodingException(name); }
        }
        internal static byte[] u(sbyte[] b) => (byte[])(Sys.Array)b;
        internal static sbyte[] s(byte[] b) => (sbyte[])(Sys.Array)b;
    }

    public abstract class InputStream
    {
        public abstract int read();
        public virtual int read(sbyte[] b) => read(b, 0, b.Length);
        public virtual int read(sbyte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int c = read();
            if (c == -1) return -1;
            b[off] = (sbyte)c;
            int i = 1;
            for (; i < len; i++)
            {
                // Java's default read(byte[], int, int) keeps calling read() until it has len
                // bytes or reaches end of stream. This stub also stops once available() is zero or
                // less, so with the default available() it returns a single byte per call.
                if (available() <= 0) break;
                c = read();
                if (c == -1) break;
                b[off + i] = (sbyte)c;
            }
            return i;
        }
        public virtual long skip(long n) { long i = 0; while (i < n && read() != -1) i++; return i; }
        public virtual int available() => 0;
        public virtual void close() { }
        public virtual bool markSupported() => false;
        public virtual void mark(int limit) { }
        public virtual void reset() => throw new IOException("mark/reset not supported");

        /// <summary>This stream as a System.IO.Stream, for the .NET readers.</summary>
        public virtual Sys.IO.Stream ToStream() => new ClrInputStream(this);
    }

    public abstract class OutputStream
    {
        public abstract void write(int b);
        public virtual void write(sbyte[] b) => write(b, 0, b.Length);
        public virtual void write(sbyte[] b, int off, int len) { for (int i = 0; i < len; i++) write(b[off + i]); }
        public virtual void flush() { }
        public virtual void close() { }
        public virtual Sys.IO.Stream ToStream() => new ClrOutputStream(this);
    }

    /// <summary>A java InputStream over a System.IO.Stream.</summary>
    public class StreamAdapterInputStream : InputStream
    {
        protected internal Sys.IO.Stream s;
        public StreamAdapterInputStream(Sys.IO.Stream s) { this.s = s; }
        public override int read() => s.ReadByte();
        public override int read(sbyte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int n = s.Read(Charsets.u(b), off, len);
            return n == 0 ? -1 : n;
        }
        public override int available() { try { return s.CanSeek ? (int)Sys.Math.Min(int.MaxValue, s.Length - s.Position) : 0; } catch (Sys.NotSupportedException) { return 0; } }
        public override long skip(long n) { if (s.CanSeek) { long k = Sys.Math.Max(0, Sys.Math.Min(n, s.Length - s.Position)); s.Position += k; return k; } return base.skip(n); }
        public override void close() => s.Dispose();
        public override Sys.IO.Stream ToStream() => s;
    }

    /// <summary>A java OutputStream over a System.IO.Stream.</summary>
    public class StreamAdapterOutputStream : OutputStream
    {
        protected internal Sys.IO.Stream s;
        public StreamAdapterOutputStream(Sys.IO.Stream s) { this.s = s; }
        public override void write(int b) => s.WriteByte((byte)b);
        public override void write(sbyte[] b, int off, int len) => s.Write(Charsets.u(b), off, len);
        public override void flush() => s.Flush();
        public override void close() { s.Flush(); s.Dispose(); }
        public override Sys.IO.Stream ToStream() => s;
    }

    internal sealed class ClrInputStream : Sys.IO.Stream
    {
        private readonly InputStream i;
        internal ClrInputStream(InputStream i) { this.i = i; }
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new Sys.NotSupportedException();
        public override long Position { get => throw new Sys.NotSupportedException(); set => throw new Sys.NotSupportedException(); }
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) { int n = i.read(Charsets.s(buffer), offset, count); return n < 0 ? 0 : n; }
        public override long Seek(long o, Sys.IO.SeekOrigin so) => throw new Sys.NotSupportedException();
        public override void SetLength(long v) => throw new Sys.NotSupportedException();
        public override void Write(byte[] b, int o, int c) => throw new Sys.NotSupportedException();
    }

    internal sealed class ClrOutputStream : Sys.IO.Stream
    {
        private readonly OutputStream o;
        internal ClrOutputStream(OutputStream o) { this.o = o; }
        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new Sys.NotSupportedException();
        public override long Position { get => throw new Sys.NotSupportedException(); set => throw new Sys.NotSupportedException(); }
        public override void Flush() => o.flush();
        public override int Read(byte[] b, int off, int c) => throw new Sys.NotSupportedException();
        public override long Seek(long off, Sys.IO.SeekOrigin so) => throw new Sys.NotSupportedException();
        public override void SetLength(long v) => throw new Sys.NotSupportedException();
        public override void Write(byte[] b, int off, int c) => o.write(Charsets.s(b), off, c);
    }

    public class FileInputStream : StreamAdapterInputStream
    {
        public FileInputStream(string name) : base(open(name)) { }
        public FileInputStream(File f) : base(open(f.getPath())) { }
        private static Sys.IO.Stream open(string name)
        {
            try { return new Sys.IO.FileStream(name, Sys.IO.FileMode.Open, Sys.IO.FileAccess.Read, Sys.IO.FileShare.ReadWrite); }
            catch (Sys.Exception e) when (e is Sys.IO.IOException || e is Sys.UnauthorizedAccessException || e is Sys.ArgumentException)
            { throw new FileNotFoundException(name + " (" + e.Message + ")"); }
        }
    }

    public class FileOutputStream : StreamAdapterOutputStream
    {
        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(string name, bool append) : base(open(name, append)) { }
        public FileOutputStream(File f) : this(f.getPath(), false) { }
        public FileOutputStream(File f, bool append) : this(f.getPath(), append) { }
        private static Sys.IO.Stream open(string name, bool append)
        {
            try { return new Sys.IO.FileStream(name, append ? Sys.IO.FileMode.Append : Sys.IO.FileMode.Create, Sys.IO.FileAccess.Write, Sys.IO.FileShare.ReadWrite); }
            catch (Sys.Exception e) when (e is Sys.IO.IOException || e is Sys.UnauthorizedAccessException || e is Sys.ArgumentException)
            { throw new FileNotFoundException(name + " (" + e.Message + ")"); }
        }
        public override void close() => s.Dispose();
    }

    public class ByteArrayInputStream : InputStream
    {
        protected sbyte[] buf; protected int pos; protected int count; protected int _mark;
        public ByteArrayInputStream(sbyte[] buf) : this(buf, 0, buf.Length) { }
        public ByteArrayInputStream(sbyte[] buf, int offset, int length) { this.buf = buf; pos = offset; _mark = offset; count = Sys.Math.Min(offset + length, buf.Length); }
        public override int read() => pos < count ? (byte)buf[pos++] : -1;
        public override int read(sbyte[] b, int off, int len)
        {
            if (pos >= count) return len == 0 ? 0 : -1;
            int n = Sys.Math.Min(len, count - pos);
            Sys.Array.Copy(buf, pos, b, off, n); pos += n; return n;
        }
        public override long skip(long n) { long k = Sys.Math.Max(0, Sys.Math.Min(n, count - pos)); pos += (int)k; return k; }
        public override int available() => count - pos;
        public override bool markSupported() => true;
        public override void mark(int limit) { _mark = pos; }
        public override void reset() { pos = _mark; }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        private readonly Sys.IO.MemoryStream m;
        public ByteArrayOutputStream() { m = new Sys.IO.MemoryStream(); }
        public ByteArrayOutputStream(int size) { if (size < 0) throw new java.lang.IllegalArgumentException("Negative initial size: " + size); m = new Sys.IO.MemoryStream(size); }
        public override void write(int b) => m.WriteByte((byte)b);
        public override void write(sbyte[] b, int off, int len) => m.Write(Charsets.u(b), off, len);
        public virtual sbyte[] toByteArray() => Charsets.s(m.ToArray());
        public virtual int size() => (int)m.Length;
        public virtual void reset() => m.SetLength(0);
        public virtual void writeTo(OutputStream o) => o.write(toByteArray());
        public virtual string toString(string enc) => Charsets.get(enc).GetString(m.GetBuffer(), 0, (int)m.Length);
        public override string ToString() => Charsets.Default.GetString(m.GetBuffer(), 0, (int)m.Length);
    }

    public class FilterInputStream : InputStream
    {
        protected InputStream @in;
        protected FilterInputStream(InputStream i) { @in = i; }
        public override int read() => @in.read();
        public override int read(sbyte[] b, int off, int len) => @in.read(b, off, len);
        public override long skip(long n) => @in.skip(n);
        public override int available() => @in.available();
        public override void close() => @in.close();
        public override bool markSupported() => @in.markSupported();
        public override void mark(int l) => @in.mark(l);
        public override void reset() => @in.reset();
    }

    public class FilterOutputStream : OutputStream
    {
        protected OutputStream @out;
        public FilterOutputStream(OutputStream o) { @out = o; }
        public override void write(int b) => @out.write(b);
        /// <summary>
        /// Java's FilterOutputStream writes an array one byte at a time through write(int). This
        /// stub passes the whole block to the wrapped stream, so a subclass that overrides only
        /// write(int) is skipped for array writes.
        /// </summary>
        public override void write(sbyte[] b, int off, int len) => @out.write(b, off, len);
        public override void flush() => @out.flush();
        public override void close() { try { flush(); } catch (IOException) { } @out.close(); }
    }

    /// <summary>
    /// Java's BufferedInputStream supports mark and reset, and counts its own buffered bytes in
    /// available and skip. This stub inherits markSupported, mark, reset, available and skip, which
    /// go straight to the wrapped stream and take no account of the bytes already held in b.
    /// </summary>
    public class BufferedInputStream : FilterInputStream
    {
        private readonly Sys.IO.BufferedStream b;
        public BufferedInputStream(InputStream i) : this(i, 8192) { }
        public BufferedInputStream(InputStream i, int size) : base(i) { b = new Sys.IO.BufferedStream(i.ToStream(), size); }
        public override int read() => b.ReadByte();
        public override int read(sbyte[] buf, int off, int len) { if (len == 0) return 0; int n = b.Read(Charsets.u(buf), off, len); return n == 0 ? -1 : n; }
    }

    public class BufferedOutputStream : FilterOutputStream
    {
        private readonly Sys.IO.BufferedStream b;
        public BufferedOutputStream(OutputStream o) : this(o, 8192) { }
        public BufferedOutputStream(OutputStream o, int size) : base(o) { b = new Sys.IO.BufferedStream(o.ToStream(), size); }
        public override void write(int x) => b.WriteByte((byte)x);
        public override void write(sbyte[] buf, int off, int len) => b.Write(Charsets.u(buf), off, len);
        public override void flush() { b.Flush(); @out.flush(); }
    }

    /// <summary>A pipe between two threads: what the output side writes, the input side reads.</summary>
    public class PipedOutputStream : OutputStream
    {
        internal PipedInputStream sink;
        public PipedOutputStream() { }
        public PipedOutputStream(PipedInputStream snk) { connect(snk); }
        public virtual void connect(PipedInputStream snk)
        {
            if (sink != null || snk.connected) throw new IOException("Already connected");
            sink = snk; snk.connected = true;
        }
        public override void write(int b) { if (sink == null) throw new IOException("Pipe not connected"); sink.receive(new[] { (byte)b }, 0, 1); }
        public override void write(sbyte[] b, int off, int len) { if (sink == null) throw new IOException("Pipe not connected"); sink.receive(Charsets.u(b), off, len); }
        public override void close() { sink?.receivedLast(); }
    }

    public class PipedInputStream : InputStream
    {
        internal bool connected; private bool closedByWriter; private bool closedByReader;
        /// <summary>
        /// Java's PipedInputStream holds at most 1024 bytes and makes the writer wait when that is
        /// full. This queue has no limit, so a write never blocks.
        /// </summary>
        private readonly Sys.Collections.Generic.Queue<byte> buffer = new();
        public PipedInputStream() { }
        public PipedInputStream(PipedOutputStream src) { src.connect(this); }
        public virtual void connect(PipedOutputStream src) => src.connect(this);

        internal void receive(byte[] b, int off, int len)
        {
            lock (buffer)
            {
                // Java also refuses bytes once the writer has closed the pipe. This stub checks
                // only the reader side, so writes made after PipedOutputStream.close are still
                // queued.
                if (closedByReader) throw new IOException("Pipe closed");
                for (int i = 0; i < len; i++) buffer.Enqueue(b[off + i]);
                Sys.Threading.Monitor.PulseAll(buffer);
            }
        }
        internal void receivedLast() { lock (buffer) { closedByWriter = true; Sys.Threading.Monitor.PulseAll(buffer); } }

        public override int read()
        {
            lock (buffer)
            {
                // Java's read throws when the pipe was never connected. This stub does not look at
                // connected here and keeps waiting in one-second steps until bytes arrive or a
                // side closes.
                while (buffer.Count == 0)
                {
                    if (closedByWriter) return -1;
                    if (closedByReader) throw new IOException("Pipe closed");
                    Sys.Threading.Monitor.Wait(buffer, 1000);
                }
                return buffer.Dequeue();
            }
        }
        public override int available() { lock (buffer) return buffer.Count; }
        public override void close() { lock (buffer) { closedByReader = true; buffer.Clear(); } }
    }
}
