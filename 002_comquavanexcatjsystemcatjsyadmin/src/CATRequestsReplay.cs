/*
 * Builds in-memory servlet requests from a recorded properties file so that script code can replay
 * them without a web server. A script calls SCRIPT_SetUserAgent to choose the browser properties,
 * then SCRIPT_LoadRequests to read the file into a RequestsTable. Its get method assembles a
 * CATFakeServletRequest from the numbered header and parameter entries for one request name. The
 * fake request keeps the response in a byte buffer and records the status and redirect instead of
 * sending them, so they can be inspected afterwards. The browser properties live in the replay
 * object and are read each time get builds a request.
 */
namespace com.quavanex.catjsystem.catjsyadmin {

  [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/catjsyodt/CATIOdt;")]
  public partial class CATRequestsReplay : com.quavanex.catjsystem.catjsyodt.CATIOdt {
    private com.quavanex.catjsystem.catjsyodt.CATIOdtSupport _support;

    private int _returnCode;

    private com.quavanex.catjsystem.catjsyscriptengine.CATScriptInterpretor _interpretor;

    private CATServletManager _servletMgr;

    private CATBrowserProperties _browserPpty;

    /// <summary>
    /// Stores the browser properties that each later RequestsTable.get attaches to its requests.
    /// Requests built before this call get whatever the field held at that moment, or null if it
    /// was never set.
    /// </summary>
    public virtual void SCRIPT_SetUserAgent(string iUserAgent) {
      _support.printTrace("## User Agent: [" + iUserAgent + "]");
      _browserPpty = CATBrowserProperties.get(iUserAgent);
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    public virtual CATRequestsReplay.RequestsTable SCRIPT_LoadRequests(string iFilename) {
      java.io.InputStream input = _support.readOdtInFile(iFilename);
      return new CATRequestsReplay.RequestsTable(this, input);
    }

    public virtual void SCRIPT_Trace(string iMessage) {
      _support.printTrace("##Script## " + iMessage);
    }

    public virtual void SCRIPT_ActivateTrace(string iTraceName) {
      _support.activateTrace(iTraceName);
    }

    /// <summary>
    /// Splits "path?query" into its parts. For example, "a/b?x=1&amp;y&amp;z=2" puts x=1 and z=2
    /// into iParams and returns "a/b". Input with no '?' is returned unchanged and iParams is left
    /// untouched. Null input returns null.
    /// </summary>
    private string extractParams(java.util.Hashtable iParams, string iPathInfoAndArgs) {
      if (null == iPathInfoAndArgs) {
        return null;
      }
      int query = iPathInfoAndArgs.IndexOf('?');
      if (query < 0) {
        return iPathInfoAndArgs;
      }
      java.util.StringTokenizer tokens = new java.util.StringTokenizer(iPathInfoAndArgs.Substring(query + 1), "&");
      while (tokens.hasMoreTokens()) {
        string token = tokens.nextToken();
        int equal = token.IndexOf('=');
        // The check "equal > 0" skips tokens with no '=' and tokens that begin with '=', so an
        // empty name is never stored. A later duplicate name replaces the earlier value.
        if (equal > 0) {
          iParams.put(token.Substring(0, equal), token.Substring(equal + 1));
        }
      }
      return iPathInfoAndArgs.Substring(0, query);
    }

    public CATRequestsReplay() {
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() {
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }

    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(33)]
    public partial class RequestsTable {
      /// <summary>
      /// Loaded once in the constructor; get only reads from it.
      /// </summary>
      private CATMessageCatalog.CATNlsProperties _ppty;
      private CATRequestsReplay _replay;

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
      public RequestsTable(CATRequestsReplay iReplay, java.io.InputStream iInput) {
        _replay = iReplay;
        _ppty = new CATMessageCatalog.CATNlsProperties();
        _ppty.load(iInput);
      }

      /// <summary>
      /// Reads the keys "name.h0", "name.h1", and so on as headers, and "name.p0", "name.p1", and
      /// so on as parameters. Each request gets new tables, so requests built from the same name
      /// share no state.
      /// </summary>
      public virtual CATRequestsReplay.CATFakeServletRequest get(string iRequestName) {
        java.util.Hashtable headers;
        java.util.Hashtable parameters;
        CATRequestsReplay.CATFakeServletRequest request;
        int index;
        string line;
        int equal;
        headers = new java.util.Hashtable();
        index = 0;
        // The index is incremented inside the key expression, so the loop stops at the first
        // missing number. With login.h0 and login.h2 present but no login.h1, only h0 is read.
        while ((line = _ppty.getProperty(iRequestName + ".h" + index++)) != null) {
          equal = line.IndexOf('=');
          // Each entry must contain '='. The split happens at the first '=', so the entry
          // "Cookie=a=b" gives header Cookie with value "a=b".
          headers.put(line.Substring(0, equal), line.Substring(equal + 1));
        }
        parameters = new java.util.Hashtable();
        index = 0;
        while ((line = _ppty.getProperty(iRequestName + ".p" + index++)) != null) {
          equal = line.IndexOf('=');
          parameters.put(line.Substring(0, equal), line.Substring(equal + 1));
        }
        // Replayed requests have a null URI. The browser properties are taken from the owning
        // replay at this moment.
        request = new CATRequestsReplay.CATFakeServletRequest(null, parameters, headers, _replay._browserPpty);
        request.setReqName(iRequestName);
        return request;
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [com.ms.vjsharp.cor.JavaFlags(4227076)]
      public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }

      [com.ms.vjsharp.cor.JavaFlags(4227073)]
      public override string ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
    }

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/CATServletRequest;")]
    [com.ms.vjsharp.cor.JavaFlags(41)]
    public class CATFakeServletRequest : com.quavanex.catjsystem.CATServletRequest {
      private int _status;

      private string _reqname;

      private string _redirect;

      [com.ms.vjsharp.cor.JavaFlags(2)]
      public java.util.Hashtable _parameters;

      private java.util.Hashtable _headers;

      private string _uri;

      private java.io.ByteArrayOutputStream _output;
      
      private CATBrowserProperties _browser;

      private java.io.InputStream _input;

      public CATFakeServletRequest(string iURI, java.util.Hashtable iParameters, java.util.Hashtable iHeaders, CATBrowserProperties iBrowser) : this(iURI, iParameters, iHeaders, iBrowser, null) {
      }

      public CATFakeServletRequest(string iURI, java.util.Hashtable iParameters, java.util.Hashtable iHeaders, CATBrowserProperties iBrowser, java.io.InputStream iInput) {
        // The status starts at 200 and changes only through sendError.
        _status = 200;
        _reqname = null;
        _redirect = null;
        _parameters = iParameters;
        _headers = iHeaders;
        _uri = iURI;
        _browser = iBrowser;
        _output = new java.io.ByteArrayOutputStream();
        _input = iInput;
      }

      public virtual void setReqName(string iName) {
        _reqname = iName;
      }

      public virtual string getReqName() {
        return _reqname;
      }

      /// <summary>
      /// Returns a copy of all bytes written so far through getOutput, or through a writer that has
      /// been flushed.
      /// </summary>
      public virtual System.SByte[] getBytes() {
        return _output.toByteArray();
      }

      public virtual string getParameter(string iName) {
        return (string) _parameters.get(iName);
      }

      /// <summary>
      /// Returns the same table passed to the constructor, so a caller that changes it also changes
      /// what getParameter and getParameterNames return.
      /// </summary>
      public virtual java.util.Hashtable getParameters() {
        return _parameters;
      }

      public virtual java.util.Enumeration getParameterNames() {
        return _parameters.keys();
      }

      public virtual string getRequestURI() {
        return _uri;
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
      public virtual java.io.OutputStream getOutput() {
        return _output;
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
      public virtual java.io.PrintWriter getWriter() {
        return new java.io.PrintWriter(_output);
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
      public virtual java.io.InputStream getInput() {
        return _input;
      }

      public virtual string getContentType() {
        return "text/html";
      }

      public virtual int getContentLength() {
        return 0;
      }

      public virtual void setCache(bool iCache) {
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
      public virtual void sendRedirect(string iURL) {
        // Only the most recent redirect is kept, and it is echoed to standard output. The status
        // is left as it was.
        _redirect = iURL;
        java.lang.System.@out.println("Redirect " + iURL);
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
      public virtual void sendFullRedirect(string iFullURL) {
        _redirect = iFullURL;
        java.lang.System.@out.println("Redirect " + iFullURL);
      }

      public virtual string getHeader(string iName) {
        return (string) _headers.get(iName);
      }

      public virtual void setHeader(string iName, string iValue) {
      }

      public virtual CATBrowserProperties getBrowserProperties() {
        return _browser;
      }

      public virtual string getRemoteHost() {
        return "localhost";
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
      public virtual void sendError(int iCode) {
        // Replaces the status that getStatus reports. The output already written stays in the
        // buffer.
        _status = iCode;
      }

      public virtual void setContentType(string iMimeType) {
      }

      public virtual void setContentLength(int iLength) {
      }

      public virtual void setDateHeader(string iHeader, long iTime) {
      }

      /// <summary>
      /// A replayed request that carries a content type (a posted form) reports POST, any other
      /// GET.
      /// </summary>
      public virtual string getMethod() {
        return (_headers.get("Content-Type") != null) ? "POST" : "GET";
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/IllegalStateException;")]
      public virtual void resetResponse() {
      }

      public virtual string getRedirect() {
        return _redirect;
      }

      public virtual int getStatus() {
        return _status;
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [com.ms.vjsharp.cor.JavaFlags(4227076)]
      public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }

      [com.ms.vjsharp.cor.JavaFlags(4227073)]
      public override string ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
    }

    [com.ms.vjsharp.cor.JavaFlags(40)]
    public class ReplayException : java.lang.Exception {
      private int _code;

      public ReplayException(int iCode, string iMessage) : base(iMessage) {
        _code = iCode;
      }

      public int getCode() {
        return _code;
      }

      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [com.ms.vjsharp.cor.JavaFlags(4227076)]
      public override object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
    }
  }
}
