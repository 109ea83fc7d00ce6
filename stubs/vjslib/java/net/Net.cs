// Replacement of the Visual J# runtime: java.net's URL, HttpURLConnection, URLEncoder, Socket and InetAddress over System.Net.
using Sys = global::System;

namespace java.net
{
    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException() { }
        public MalformedURLException(string m) : base(m) { }
    }
    public class UnknownHostException : java.io.IOException
    {
        public UnknownHostException(string m) : base(m) { }
    }

    public sealed class URL
    {
        private readonly Sys.Uri uri;
        public URL(string spec)
        {
            if (spec == null || !Sys.Uri.TryCreate(spec, Sys.UriKind.Absolute, out uri))
                throw new MalformedURLException("no protocol: " + spec);
        }
        public URL(URL context, string spec)
        {
            if (!Sys.Uri.TryCreate(context.uri, spec, out uri)) throw new MalformedURLException(spec);
        }
        public string getProtocol() => uri.Scheme;
        public string getHost() => uri.Host;
        public int getPort() => uri.IsDefaultPort ? -1 : uri.Port;
        public string getPath() => uri.AbsolutePath;
        public string getQuery() => uri.Query.Length > 0 ? uri.Query.Substring(1) : null;
        public string getFile() => uri.PathAndQuery;
        public URLConnection openConnection()
        {
            // Only http and https open a connection here; java.net.URL also opens file and jar
            // URLs this way, which throw an IOException in this stub.
            if (uri.Scheme == "http" || uri.Scheme == "https") return new HttpURLConnection(this);
            throw new java.io.IOException("unsupported protocol: " + uri.Scheme);
        }
        public java.io.InputStream openStream()
        {
            if (uri.IsFile) return new java.io.FileInputStream(uri.LocalPath);
            return openConnection().getInputStream();
        }
        internal Sys.Uri Uri => uri;
        public override string ToString() => uri.OriginalString;
        public override bool Equals(object o) => o is URL u && u.uri.Equals(uri);
        public override int GetHashCode() => uri.GetHashCode();
    }

    public abstract class URLConnection
    {
        protected URL url; protected bool doInput = true, doOutput;
        protected URLConnection(URL url) { this.url = url; }
        public virtual URL getURL() => url;
        public virtual void setDoInput(bool b) => doInput = b;
        public virtual void setDoOutput(bool b) => doOutput = b;
        public virtual void setUseCaches(bool b) { }
        private static bool defaultUseCaches = true;
        public virtual bool getDefaultUseCaches() => defaultUseCaches;
        public virtual void setDefaultUseCaches(bool b) => defaultUseCaches = b;
        public abstract void setRequestProperty(string key, string value);
        public abstract java.io.InputStream getInputStream();
        public abstract java.io.OutputStream getOutputStream();
        public abstract void connect();
    }

    /// <summary>An HTTP request over System.Net.Http: the body written to getOutputStream is sent when the response is first asked for. Like java.net without a CookieHandler, it keeps no cookies: only the Cookie header set is sent.</summary>
    public class HttpURLConnection : URLConnection
    {
        public const int HTTP_OK = 200;
        private static readonly Sys.Net.Http.HttpClient client = new Sys.Net.Http.HttpClient(new Sys.Net.Http.HttpClientHandler { UseProxy = false, UseCookies = false });
        private string method = "GET";
        private readonly Sys.Collections.Generic.List<(string, string)> headers = new();
        private java.io.ByteArrayOutputStream body;
        private Sys.Net.Http.HttpResponseMessage response;
        private byte[] responseBody;

        internal HttpURLConnection(URL url) : base(url) { }
        public virtual void setRequestMethod(string m)
        {
            if (response != null) throw new java.net.ProtocolException("Can't reset method: already connected");
            method = m;
        }
        public virtual string getRequestMethod() => method;
        /// <summary>
        /// Each call appends another header under this key; in java.net a second call with the same
        /// key replaces the earlier value.
        /// </summary>
        public override void setRequestProperty(string key, string value) => headers.Add((key, value));
        public override java.io.OutputStream getOutputStream()
        {
            if (!doOutput) throw new java.net.ProtocolException("cannot write to a URLConnection if doOutput=false - call setDoOutput(true)");
            if (method == "GET") method = "POST";
            return body ??= new java.io.ByteArrayOutputStream();
        }
        public override void connect()
        {
            if (response != null) return;
            var req = new Sys.Net.Http.HttpRequestMessage(new Sys.Net.Http.HttpMethod(method), url.Uri);
            if (body != null) req.Content = new Sys.Net.Http.ByteArrayContent((byte[])(Sys.Array)body.toByteArray());
            foreach (var (k, v) in headers)
            {
                if (k.Equals("Content-Length", Sys.StringComparison.OrdinalIgnoreCase)) continue;
                if (!req.Headers.TryAddWithoutValidation(k, v))
                {
                    req.Content ??= new Sys.Net.Http.ByteArrayContent(new byte[0]);
                    req.Content.Headers.Remove(k);
                    req.Content.Headers.TryAddWithoutValidation(k, v);
                }
            }
            try
            {
                response = client.Send(req);
                responseBody = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
            catch (Sys.Net.Http.HttpRequestException e) { throw new java.net.ConnectException(e.Message); }
        }
        public virtual int getResponseCode() { connect(); return (int)response.StatusCode; }
        public virtual string getResponseMessage() { connect(); return response.ReasonPhrase; }
        public virtual string getHeaderField(string name)
        {
            connect();
            if (response.Headers.TryGetValues(name, out var v) || response.Content.Headers.TryGetValues(name, out v)) return string.Join(", ", v);
            return null;
        }
        public virtual string getContentType() => getHeaderField("Content-Type");
        public virtual int getContentLength() { connect(); return (int)(response.Content.Headers.ContentLength ?? -1); }
        public override java.io.InputStream getInputStream()
        {
            connect();
            // Every code from 400 up throws a plain IOException here; java.net throws
            // FileNotFoundException for 404 and 410.
            if ((int)response.StatusCode >= 400) throw new java.io.IOException("Server returned HTTP response code: " + (int)response.StatusCode + " for URL: " + url);
            return new java.io.ByteArrayInputStream((sbyte[])(Sys.Array)responseBody);
        }
        public virtual java.io.InputStream getErrorStream()
        {
            connect();
            return (int)response.StatusCode >= 400 ? new java.io.ByteArrayInputStream((sbyte[])(Sys.Array)responseBody) : null;
        }
        public virtual void disconnect() { response?.Dispose(); }
    }

    public class ProtocolException : java.io.IOException { public ProtocolException(string m) : base(m) { } }
    public class ConnectException : java.io.IOException { public ConnectException(string m) : base(m) { } }

    public class URLEncoder
    {
        private URLEncoder() { }
        /// <summary>application/x-www-form-urlencoded: letters, digits and ".-*_" kept, space as '+', the rest %XX of its UTF-8 bytes.</summary>
        public static string encode(string s) => encode(s, "UTF-8");
        public static string encode(string s, string enc)
        {
            var sb = new Sys.Text.StringBuilder();
            foreach (byte b in java.io.Charsets.get(enc).GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '.' || c == '-' || c == '*' || c == '_') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }

    public class URLDecoder
    {
        private URLDecoder() { }
        public static string decode(string s) => decode(s, "UTF-8");
        public static string decode(string s, string enc)
        {
            var bytes = new Sys.Collections.Generic.List<byte>(); var sb = new Sys.Text.StringBuilder();
            var e = java.io.Charsets.get(enc);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '%')
                {
                    if (i + 2 >= s.Length) throw new java.lang.IllegalArgumentException("URLDecoder: Incomplete trailing escape (%) pattern");
                    // A bad hex pair such as "%zz" throws the FormatException of Convert here,
                    // where java.net.URLDecoder throws IllegalArgumentException.
                    bytes.Add(Sys.Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; continue;
                }
                if (bytes.Count > 0) { sb.Append(e.GetString(bytes.ToArray())); bytes.Clear(); }
                sb.Append(s[i] == '+' ? ' ' : s[i]);
            }
            if (bytes.Count > 0) sb.Append(e.GetString(bytes.ToArray()));
            return sb.ToString();
        }
    }

    public class InetAddress
    {
        private readonly string host; private readonly Sys.Net.IPAddress address;
        private InetAddress(string host, Sys.Net.IPAddress a) { this.host = host; address = a; }
        public static InetAddress getLocalHost()
        {
            string name = Sys.Net.Dns.GetHostName();
            // The address is always loopback here; java.net resolves the local host name, which
            // may give another address.
            return new InetAddress(name, Sys.Net.IPAddress.Loopback);
        }
        public static InetAddress getByName(string host)
        {
            try { var a = Sys.Net.Dns.GetHostAddresses(host); return new InetAddress(host, a[0]); }
            catch (Sys.Exception) { throw new UnknownHostException(host); }
        }
        public virtual string getHostName() => host;
        public virtual string getHostAddress() => address.ToString();
        public override string ToString() => host + "/" + address;
    }

    public class Socket
    {
        private readonly Sys.Net.Sockets.TcpClient client;
        public Socket(string host, int port)
        {
            // Every socket failure, an unknown host included, becomes ConnectException here;
            // java.net throws UnknownHostException for a host it cannot resolve.
            try { client = new Sys.Net.Sockets.TcpClient(host, port); }
            catch (Sys.Net.Sockets.SocketException e) { throw new ConnectException(e.Message); }
        }
        public virtual java.io.InputStream getInputStream() => new java.io.StreamAdapterInputStream(client.GetStream());
        public virtual java.io.OutputStream getOutputStream() => new java.io.StreamAdapterOutputStream(client.GetStream());
        public virtual void close() => client.Close();
    }
}
