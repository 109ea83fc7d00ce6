namespace com.quavanex.catjsystem.catjsyadmin {

  public partial class CATRequestsReplay {
    /// <summary>
    /// The return code of a replay whose answers differ from the recorded ones.
    /// </summary>
    public const int RC_ANSWER_DIFFERS = 1;

    /// <summary>
    /// Runs the script (args[0], read from the ODT's input folder) that CATRequestsRecord wrote:
    /// each request it names is served again by the servlet manager in the ODT's session, and its
    /// answer compared with the recorded one. Returns RC_OK when every answer is the same,
    /// RC_ANSWER_DIFFERS when one is not (each difference is traced).
    /// </summary>
    public virtual int runOdt(com.quavanex.catjsystem.catjsyodt.CATIOdtSupport iSupport, string[] args) {
      _support = iSupport;
      _returnCode = com.quavanex.catjsystem.catjsyodt.CATIOdt.RC_OK;
      if (args == null || args.Length < 1) {
        iSupport.printTrace("CATRequestsReplay: no script given");
        return com.quavanex.catjsystem.catjsyodt.CATIOdt.RC_MISSING_ARG;
      }
      _interpretor = new com.quavanex.catjsystem.catjsyscriptengine.CATScriptInterpretor(this);
      java.io.InputStream script = iSupport.readOdtInFile(args[0]);
      try {
        _interpretor.run(script);
      }
      catch (java.lang.Throwable e) {
        iSupport.printStack("CATRequestsReplay: " + args[0] + " failed", e);
        return com.quavanex.catjsystem.catjsyodt.CATIOdt.RC_INTERNAL_ERROR;
      }
      finally {
        com.quavanex.catjsystem.catjsyodt.CATTools.closeSafe(script);
      }
      iSupport.printTrace("CATRequestsReplay: " + args[0] + (_returnCode == com.quavanex.catjsystem.catjsyodt.CATIOdt.RC_OK ? " replayed, every answer as recorded" : " replayed, answers differ"));
      return _returnCode;
    }

    /// <summary>
    /// Serves a recorded request of the table again, as the servlet manager of the recorded
    /// server (its Host header) in the ODT's session, and compares the answer.
    /// </summary>
    public virtual void SCRIPT_Request(CATRequestsReplay.RequestsTable iTable, string iServlet, string iPathInfo, string iRequestName) {
      CATRequestsReplay.CATFakeServletRequest request = iTable.get(iRequestName);
      CATSession session = _support.getSession();
      string host = request.getHeader("Host");
      string port = (host != null && host.IndexOf(':') > 0) ? host.Substring(host.IndexOf(':') + 1) : session.getEnv().getValue("CATServletPort", "8080");
      session.getEnv().setValue("CATServletPort", port);
      if (_servletMgr == null || _servletMgr.getPort() != java.lang.Integer.parseInt(port))
        _servletMgr = new CATServletManager(java.lang.Integer.parseInt(port));
      _servletMgr.service(iServlet, iPathInfo, session, request);
      string what = iRequestName + " (" + iServlet + " " + iPathInfo + ")";
      string status = iTable.getRecorded(iRequestName + ".status");
      string expected = iTable.getRecorded(iRequestName + ".answer");
      string answer = System.Text.Encoding.UTF8.GetString((byte[]) (System.Array) request.getBytes());
      if (status != null && !status.Equals("" + request.getStatus())) {
        _support.printTrace("## " + what + ": status " + request.getStatus() + ", recorded " + status);
        _returnCode = RC_ANSWER_DIFFERS;
        return;
      }
      if (expected != null) {
        string[] expectedLines = expected.Replace("\r", "").Split('\n');
        string[] answerLines = answer.Replace("\r", "").Split('\n');
        for (int i = 0; i < System.Math.Max(expectedLines.Length, answerLines.Length); i++) {
          string e = (i < expectedLines.Length) ? expectedLines[i] : "";
          string a = (i < answerLines.Length) ? answerLines[i] : "";
          if (!e.Equals(a)) {
            _support.printTrace("## " + what + ": the answer differs at line " + (i + 1) + "\n##   recorded: " + e + "\n##   replayed: " + a);
            _returnCode = RC_ANSWER_DIFFERS;
            return;
          }
        }
      }
      _support.printTrace("## " + what + ": OK");
    }

    public partial class RequestsTable {
      /// <summary>
      /// A value the record kept beside the request (its status, its answer); null when none.
      /// </summary>
      public virtual string getRecorded(string iKey) {
        return _ppty.getProperty(iKey);
      }
    }
  }
}
