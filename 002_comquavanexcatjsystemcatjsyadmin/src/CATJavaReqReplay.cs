/*
 * Base for replaying recorded requests without a real servlet container. A subclass implements
 * replay, loads a properties file of named requests through LoadRequests, and builds in-memory
 * requests whose output, status and redirect it can read back afterwards. In that file each
 * request name maps to numbered header and parameter entries. SetUserAgent should run before
 * requests are built, because RequestsTable.get passes the owner's current browser properties into
 * each request. Widget lookups walk a slash-separated path that starts at a session command
 * window, and any failure is raised through exit as a ReplayException carrying a return code.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsyodt;

namespace com.quavanex.catjsystem.catjsyadmin {
[JavaInterfaces("1;com/quavanex/catjsystem/catjsyodt/CATIOdt;")]
public abstract partial class CATJavaReqReplay : CATIOdt {
    private CATIOdtSupport _support;
    private int _returnCode;
    /// <summary>
    /// Return code used by both widget searches when the window or a child is missing, or a child
    /// is not displayed.
    /// </summary>
    private static int RC_WIDGET_NOT_FOUND = 1;
    private CATServletManager _servletMgr;
    private CATBrowserProperties _browserPpty;

    [JavaThrownExceptions("1;java/lang/Exception;")]
    public abstract void replay();

    /// <summary>
    /// Never returns normally because it always throws. A lookup that calls exit on failure
    /// therefore stops there, and the code after that call runs only on success.
    /// </summary>
    [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyadmin/CATJavaReqReplay+ReplayException;")]
    public virtual void exit(int iReturnCode, String iMsg) {
        throw new ReplayException(iReturnCode, iMsg);
    }
    public virtual CATIOdtSupport getSupport() {
        return this._support;
    }
    public virtual void SetUserAgent(String iUserAgent) {
        this._support.printTrace((new StringBuffer()).append((new StringBuffer()).append("## User Agent: [").append(iUserAgent).ToString()).append("]").ToString());
        // Replaces the browser properties given to every request built afterwards. Requests built
        // earlier keep the reference they already received.
        this._browserPpty = CATBrowserProperties.get(iUserAgent);
    }
    /// <summary>
    /// Reads the named file through the support object and parses it into a new table. Each call
    /// creates a separate table over a fresh stream.
    /// </summary>
    [JavaThrownExceptions("1;java/lang/Exception;")]
    public virtual RequestsTable LoadRequests(String iFilename) {
        InputStream aa;
        aa = this._support.readOdtInFile(iFilename);
        return new RequestsTable((this), aa);
    }
    /// <summary>
    /// In-memory request and response. Parameters and headers come from the given tables, and
    /// everything written through getOutput or getWriter collects in a byte buffer that getBytes
    /// returns. Status starts at 200 and only sendError changes it. Redirects are recorded, not
    /// followed, so replay code reads getRedirect and getStatus after handing the request on.
    /// Several setters ignore their input. Content type, length, method and remote host are fixed
    /// values.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/catjsystem/CATServletRequest;")]
    [JavaFlags(41)]
    public class CATFakeServletRequest : CATServletRequest {
        private int _status;
        private String _reqname;
        private String _redirect;
        private Hashtable _parameters;
        private Hashtable _headers;
        private String _uri;
        private ByteArrayOutputStream _output;
        private CATBrowserProperties _browser;
        private InputStream _input;
        public CATFakeServletRequest(String iURI, Hashtable iParameters, Hashtable iHeaders, CATBrowserProperties iBrowser)
            : this(iURI, iParameters, iHeaders, iBrowser, null) {
        }
        /// <summary>
        /// iInput may be null, in which case getInput returns null.
        /// </summary>
        public CATFakeServletRequest(String iURI, Hashtable iParameters, Hashtable iHeaders, CATBrowserProperties iBrowser, InputStream iInput) {
            this._status = 200;
            this._reqname = null;
            this._redirect = null;
            this._parameters = iParameters;
            this._headers = iHeaders;
            this._uri = iURI;
            this._browser = iBrowser;
            this._output = new ByteArrayOutputStream();
            this._input = iInput;
        }
        public virtual void setReqName(String iName) {
            this._reqname = iName;
        }
        public virtual String getReqName() {
            return this._reqname;
        }
        public virtual SByte[] getBytes() {
            // Returns a copy of what has been written so far. Text sent through a writer from
            // getWriter appears here only after that writer has been flushed.
            return this._output.toByteArray();
        }
        public virtual String getParameter(String iName) {
            // Returns null for a name that is not present. The cast assumes each stored value is a
            // String.
            return (String)this._parameters.get(iName);
        }
        public virtual Hashtable getParameters() {
            return this._parameters;
        }
        public virtual Enumeration getParameterNames() {
            return this._parameters.keys();
        }
        public virtual String getRequestURI() {
            return this._uri;
        }
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual OutputStream getOutput() {
            return this._output;
        }
        /// <summary>
        /// Each call wraps the same buffer in a new writer, so output from separate writers lands
        /// in one byte stream in flush order.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual PrintWriter getWriter() {
            return new PrintWriter(this._output);
        }
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual InputStream getInput() {
            return this._input;
        }
        public virtual String getContentType() {
            return "text/html";
        }
        public virtual int getContentLength() {
            return 0;
        }
        public virtual void setCache(bool iCache) {
        }
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void sendRedirect(String iURL) {
            // The last redirect wins, and the URL is also printed to standard output.
            this._redirect = iURL;
            java.lang.System.@out.println((new StringBuffer()).append("Redirect ").append(iURL).ToString());
        }
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void sendFullRedirect(String iFullURL) {
            this._redirect = iFullURL;
            java.lang.System.@out.println((new StringBuffer()).append("Redirect ").append(iFullURL).ToString());
        }
        public virtual String getHeader(String iName) {
            return (String)this._headers.get(iName);
        }
        public virtual void setHeader(String iName, String iValue) {
        }
        public virtual CATBrowserProperties getBrowserProperties() {
            return this._browser;
        }
        public virtual String getRemoteHost() {
            return "localhost";
        }
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void sendError(int iCode) {
            // Only the stored status changes; no body is written.
            this._status = iCode;
        }
        public virtual void setContentType(String iMimeType) {
        }
        public virtual void setContentLength(int iLength) {
        }
        public virtual void setDateHeader(String iHeader, long iTime) {
        }
        public virtual String getMethod() {
            return "GET";
        }
        [JavaThrownExceptions("1;java/lang/IllegalStateException;")]
        public virtual void resetResponse() {
        }
        public virtual String getRedirect() {
            return this._redirect;
        }
        public virtual int getStatus() {
            return this._status;
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual Object MemberwiseClone() {
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString((Object)this);
        }
    }
    /// <summary>
    /// Holds the loaded request definitions and turns a request name into a fresh fake request on
    /// each get call.
    /// </summary>
    [InnerAttribute]
    [JavaFlags(33)]
    public class RequestsTable {
        private CATMessageCatalog.CATNlsProperties _ppty;
        private CATJavaReqReplay _owner;

        [JavaThrownExceptions("1;java/io/IOException;")]
        public RequestsTable(CATJavaReqReplay aa, InputStream iInput) {
            this._owner = aa;
            ObjectImpl.getClass((Object)aa);
            // The stream is read completely here, and the table keeps only the parsed properties.
            this._ppty = new CATMessageCatalog.CATNlsProperties();
            this._ppty.load(iInput);
        }
        public virtual CATJavaReqReplay.CATFakeServletRequest get(String iRequestName) {
            Hashtable aa;
            int bb;
            bb = 0;
            aa = new Hashtable();
            String cc;
            // Reads the keys name.h0, name.h1 and so on in order, and stops at the first missing
            // index. With h0 and h2 defined, only h0 is read. Each value is split at its first
            // '=', so Accept=a=b gives header Accept with value a=b.
            while ((cc = this._ppty.getProperty((new StringBuffer()).append((new StringBuffer()).append(iRequestName).append(".h").ToString()).append(bb++).ToString())) != null) {
                int dd;
                dd = StringImpl.indexOf(cc,(int) '=');
                aa.put(StringImpl.substring(cc, 0, dd), StringImpl.substring(cc, dd + 1));
            }
            Hashtable ee;
            ee = new Hashtable();
            bb = 0;
            // Parameters use the same numbering under name.p0, name.p1 and so on. A later entry
            // with the same name overwrites an earlier one in the table.
            while ((cc = this._ppty.getProperty((new StringBuffer()).append((new StringBuffer()).append(iRequestName).append(".p").ToString()).append(bb++).ToString())) != null) {
                int ff;
                ff = StringImpl.indexOf(cc,(int) '=');
                ee.put(StringImpl.substring(cc, 0, ff), StringImpl.substring(cc, ff + 1));
            }
            CATJavaReqReplay.CATFakeServletRequest gg;
            // The URI is left null, and the request carries the owner's browser properties as they
            // stand at this call.
            gg = new CATJavaReqReplay.CATFakeServletRequest(null, ee, aa, this._owner._browserPpty);
            // An unknown request name still yields a request, with empty parameter and header
            // tables.
            gg.setReqName(iRequestName);
            return gg;
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual Object MemberwiseClone() {
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString((Object)this);
        }
    }
    /// <summary>
    /// Carries the return code passed to exit along with the message, so a caller can tell kinds of
    /// failure apart through getCode.
    /// </summary>
    [JavaFlags(44)]
    public class ReplayException : java.lang.Exception {
        private int _code;

        public ReplayException(int iCode, String iMessage) : base(iMessage) {
			this._code = iCode;
        }
        public int getCode() {
            return this._code;
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public override Object MemberwiseClone() {
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }
    }

    /// <summary>
    /// Resolves a path such as /Win/Frame/Button. The first token names a command window of the
    /// current session, and each later token names a child of the previous dialog. Unlike
    /// searchWidget, each child along the way must also report isDisplayed. Otherwise exit raises a
    /// ReplayException that names the segment and the path resolved so far.
    /// </summary>
    [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyadmin/CATJavaReqReplay+ReplayException;")]
    public virtual CATDialog searchDisplayedWidget(String iDialogPath) {
        StringTokenizer aa;
        aa = new StringTokenizer(iDialogPath, "/");
        StringBuffer bb;
        bb = new StringBuffer();
        String cc;
        // A path with no tokens makes nextToken throw before any lookup is done.
        cc = aa.nextToken();
        if (StringImpl.length(cc) == 0)
            cc = aa.nextToken();
        CATSessionManager dd;
        dd = CATSessionManager.getSessionManager(this.getSupport().getSession());
        CATDocumentManager ee;
        ee = dd.getCommandWindow(cc);
        if (ee == null)
            this.exit(CATJavaReqReplay.RC_WIDGET_NOT_FOUND, (new StringBuffer()).append((new StringBuffer()).append("No DocumentManager with name [").append(cc).ToString()).append("] found.").ToString());
        // bb holds the path resolved so far and is used only in error messages.
        bb.append('/');
        bb.append(cc);
        CATDialog ff;
        ff = ee;
        CATDialog gg;
        while (aa.hasMoreTokens()) {
            cc = aa.nextToken();
            gg = ff.getChild(cc);
            if (gg == null)
                this.exit(CATJavaReqReplay.RC_WIDGET_NOT_FOUND, (new StringBuffer()).append((new StringBuffer()).append((new StringBuffer()).append((new StringBuffer()).append("Widget [").append(cc).ToString()).append("] not found in [").ToString()).append(bb.ToString()).ToString()).append("]").ToString());
            // The command window itself is not checked for display; only the children below it
            // are.
            if (!(gg).isDisplayed())
                this.exit(CATJavaReqReplay.RC_WIDGET_NOT_FOUND, (new StringBuffer()).append((new StringBuffer()).append((new StringBuffer()).append((new StringBuffer()).append("Widget [").append(cc).ToString()).append("] in [").ToString()).append(bb.ToString()).ToString()).append("] is not visibile").ToString());
            ff = gg;
            bb.append('/');
            bb.append(cc);
        }
        // For a one-token path, the command window itself is returned.
        return ff;
    }
    /// <summary>
    /// Same walk as searchDisplayedWidget but without the display check, so it also finds hidden
    /// widgets. For /Win/Panel it returns the child Panel of the window Win.
    /// </summary>
    [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyadmin/CATJavaReqReplay+ReplayException;")]
    public virtual CATDialog searchWidget(String iDialogPath) {
        StringTokenizer aa;
        aa = new StringTokenizer(iDialogPath, "/");
        StringBuffer bb;
        bb = new StringBuffer();
        String cc;
        cc = aa.nextToken();
        if (StringImpl.length(cc) == 0)
            cc = aa.nextToken();
        CATSessionManager dd;
        dd = CATSessionManager.getSessionManager(this.getSupport().getSession());
        CATDocumentManager ee;
        ee = dd.getCommandWindow(cc);
        if (ee == null)
            this.exit(CATJavaReqReplay.RC_WIDGET_NOT_FOUND, (new StringBuffer()).append((new StringBuffer()).append("No DocumentManager with name [").append(cc).ToString()).append("] found.").ToString());
        bb.append('/');
        bb.append(cc);
        CATDialog ff;
        ff = ee;
        while (aa.hasMoreTokens()) {
            cc = aa.nextToken();
            ff = ff.getChild(cc);
            if (ff == null)
                this.exit(CATJavaReqReplay.RC_WIDGET_NOT_FOUND, (new StringBuffer()).append((new StringBuffer()).append((new StringBuffer()).append((new StringBuffer()).append("Widget [").append(cc).ToString()).append("] not found in [").ToString()).append(bb.ToString()).ToString()).append("]").ToString());
            bb.append('/');
            bb.append(cc);
        }
        return ff;
    }
    /// <summary>
    /// Null-tolerant comparison: two nulls are equal, and a null never equals a non-null.
    /// </summary>
    private static bool equals(Object obj1, Object obj2) {
        if (obj1 == null)
            return obj2 == null;
        return obj1.Equals(obj2);
    }
    public CATJavaReqReplay() : base() {
    }
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227076)]
    public virtual Object MemberwiseClone() {
        ObjectImpl.clone((Object)this);
        return base.MemberwiseClone();
    }
    [JavaFlags(4227073)]
    public override String ToString() {
        return ObjectImpl.jloToString((Object)this);
    }
}

}
