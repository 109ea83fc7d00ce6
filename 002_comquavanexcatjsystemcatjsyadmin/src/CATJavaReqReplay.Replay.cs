namespace com.quavanex.catjsystem.catjsyadmin {

public abstract partial class CATJavaReqReplay {
    /// <summary>
    /// Runs the replay that the ODT's class writes (replay), in the ODT's session and with the
    /// servlet manager of the portal's port (CATServletPort); exit stops it with its code. An
    /// error of the replay gives RC_INTERNAL_ERROR.
    /// </summary>
    public virtual int runOdt(com.quavanex.catjsystem.catjsyodt.CATIOdtSupport iSupport, System.String[] args) {
        this._support = iSupport;
        this._returnCode = com.quavanex.catjsystem.catjsyodt.CATIOdt.RC_OK;
        this._servletMgr = new CATServletManager(java.lang.Integer.parseInt(iSupport.getSession().getEnv().getValue("CATServletPort", "8080")));
        try {
            this.replay();
        }
        catch (ReplayException e) {
            iSupport.printTrace("## " + e.getMessage());
            return e.getCode();
        }
        catch (java.lang.Throwable e) {
            iSupport.printStack("CATJavaReqReplay: the replay failed", e);
            return com.quavanex.catjsystem.catjsyodt.CATIOdt.RC_INTERNAL_ERROR;
        }
        return this._returnCode;
    }
}

}
