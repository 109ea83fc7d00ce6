/*
 * Sets up and runs portal workplace deployment. onCreate loads the workplace services, the
 * application and WPS server configurations and the workplace profiles, and initFields copies
 * those configurations into the text fields. onDeployActivated writes the edited fields back into
 * the same configuration objects, marks each profile shown or hidden from the table selection, and
 * runs the generators. It then passes the hex-encoded result text to the CATJadWkpGenResult
 * command. onCreate must have built SWP, WPSGen and the configurations before deploy is used;
 * initParameters replaces the configurations with new defaults.
 */
namespace com.quavanex.catjsystem.catjsyadmin {
  using System;
  using com.quavanex.catjdialog;
  using com.quavanex.catjdialog.catjdgworkplace;

  public class CATJadPortalConfig : CATUserDialog
  {
    private CATWorkplaceServices SWP;
    private CATConfigEAppServer eAppConfig;
    private CATConfigWPSServer WPSConfig;
    private CATWorkplaceWPS WPSGen;
    public CATJadWorkplaceList _modWkp;
    public CATTable _lstWkp;
    public CATTextField _txtFWPSServer;
    public CATTextField _txtFWPSPath;
    public CATTextField _txtFWPSUsr;
    public CATTextField _txtFWPSPwd;
    public CATTextField _txtFResultOutput;
    public CATTextField _txtFAppPort;
    public CATTextField _txtFAppURLRoot;
    public CATTextField _txtFAppHostname;
    private static CATTrace _trace = CATTrace.getTrace("CATJadPortalConfig");

    public CATJadPortalConfig(CATDialog iParent, string iName) : base(iParent, iName, "PortalConfig")
    {
      this.SWP = null;
      this.eAppConfig = null;
      this.WPSConfig = null;
      this.WPSGen = null;
      this._modWkp = new CATJadWorkplaceList();
    }

    public CATJadPortalConfig()
    {
      this.SWP = null;
      this.eAppConfig = null;
      this.WPSConfig = null;
      this.WPSGen = null;
      this._modWkp = new CATJadWorkplaceList();
    }

    public void selectCell(CATDialog iDialog, CATNotification iNotification, object iData)
    {
    }

    public override void onCreate(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      // When CATEnableIFrame is missing or "0" after trimming, the command removes itself from the
      // document stack and only shows a message.
      string enableIFrame = iDialog.getSession().getEnv().getValue("CATEnableIFrame", "0");
      if (enableIFrame.Trim().Equals("0"))
      {
        CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iDialog);
        documentManager.unstack();
        documentManager.MessageBox("Command disabled", "IFrame mode is desactivated", 2);
      }
      else
      {
        this.SWP = new CATWorkplaceServices();
        CATSession session = iDialog.getSession();
        this.SWP.initConfig(session, "CATJadPortalConfig", 0);
        this.eAppConfig = this.SWP.geteAppServerProfile();
        this.WPSGen = new CATWorkplaceWPS(session);
        this.WPSConfig = this.WPSGen.getWPSConfig();
        string tempRepPath = this.SWP.getTempRepPath();
        this.initFields(this.WPSConfig, this.eAppConfig, tempRepPath);
        CATWorkplaceProfile[] workplaceProfile = this.SWP.getWorkplaceProfile();
        string[] iColumnTitles = new string[2];
        iColumnTitles[0] = "Title";
        iColumnTitles[1] = "Information";
        this._modWkp.setColumnTitles(iColumnTitles);
        if (workplaceProfile == null)
          return;
        int columnCount = iColumnTitles.Length;
        int profileCount = workplaceProfile.Length;
        // Cell values are stored row by row: profile i fills slots i*2 and i*2+1 with its title
        // and help text, so three profiles give six values.
        string[] iValues = new string[profileCount * columnCount];
        for (int index = 0; index < profileCount; ++index)
        {
          int offset = index * columnCount;
          iValues[offset] = workplaceProfile[index].getName(0);
          iValues[offset + 1] = workplaceProfile[index].getLongHelp();
        }
        this._modWkp.setColumnValues(iValues, columnCount);
        // Each row key is prefKey followed by the profile index. All keys are marked selected
        // before the model is attached, so every profile starts shown.
        string[] iKeys = new string[profileCount];
        for (int index = 0; index < profileCount; ++index)
          iKeys[index] = CATJadWorkplaceList.prefKey + index;
        this._lstWkp.setSelectedKeys(iKeys);
        this._lstWkp.setSelectionMode(1);
        this._lstWkp.setKeyModel(this._modWkp);
      }
    }

    public void onClose(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      CATDocumentManager.getDocumentManager(iDialog).unstack();
    }

    private void initFields(CATConfigWPSServer wpsc, CATConfigEAppServer eapp, string ResultOutput)
    {
      this._txtFWPSServer.setText(wpsc.Server);
      this._txtFWPSPath.setText(wpsc.getBinPath());
      this._txtFWPSUsr.setText(wpsc.UsrAdmin);
      this._txtFWPSPwd.setText(wpsc.PwdAdmin);
      this._txtFResultOutput.setText(ResultOutput);
      this._txtFAppHostname.setText(eapp.Server);
      // A port of 0 appears as an empty field, and onDeployActivated turns an empty field back
      // into 0.
      if (eapp.Port == 0)
        this._txtFAppPort.setText("");
      else
        this._txtFAppPort.setText(eapp.Port.ToString());
      this._txtFAppURLRoot.setText(eapp.URLRoot);
      this.WPSConfig = wpsc;
      this.eAppConfig = eapp;
    }

    public void onDeployActivated(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      bool AbortJob = true;
      string wpsServer = this._txtFWPSServer.getText();
      string path = this._txtFWPSPath.getText();
      string wpsUser = this._txtFWPSUsr.getText();
      string wpsPassword = this._txtFWPSPwd.getText();
      string ResultDir = this._txtFResultOutput.getText();
      string Server = this._txtFAppHostname.getText();
      string URLRoot = this._txtFAppURLRoot.getText();
      // Ensures a leading slash: "portal" becomes "/portal", and an empty root becomes "/".
      if (URLRoot.IndexOf("/", 0) != 0)
        URLRoot = "/" + URLRoot;
      string portText = this._txtFAppPort.getText();
      CATWorkplaceProfile[] workplaceProfile = this.SWP.getWorkplaceProfile();
      int length = workplaceProfile.Length;
      // Profiles are matched to table rows by index, so this depends on getWorkplaceProfile
      // returning the profiles in the same order as in onCreate.
      for (int index = 0; index < length; ++index)
      {
        if (!this._lstWkp.isKeySelected(CATJadWorkplaceList.prefKey + index))
          workplaceProfile[index].ShowFlg = false;
        else
          workplaceProfile[index].ShowFlg = true;
      }
      this.SWP.POUT("Run workplace builder...");
      this.SWP.Dump();
      this.eAppConfig.Server = Server;
      this.eAppConfig.URLRoot = URLRoot;
      // Non-empty port text is parsed as an integer, and text that is not a number makes parseInt
      // throw.
      if (portText == null || portText.CompareTo("") != 0)
        this.eAppConfig.Port = java.lang.Integer.parseInt(portText);
      else
        this.eAppConfig.Port = 0;
      this.SWP.updateAppConfig(this.eAppConfig, ResultDir);
      this.WPSConfig.Server = wpsServer;
      this.WPSConfig.setBinPath(path);
      this.WPSConfig.UsrAdmin = wpsUser;
      this.WPSConfig.PwdAdmin = wpsPassword;
      this.WPSGen.setWPSConfig(this.WPSConfig);
      this.SWP.flushOutput();
      this.WPSGen.generateWPSWorkplaces(this.SWP, 0L);
      if (CATJadPortalConfig._trace.isActivated() == AbortJob)
      {
        CATWorkplaceV5 workplaceV5 = new CATWorkplaceV5();
        workplaceV5.generateV5Workplaces(this.SWP);
      }
      this.SWP.POUT("End of job");
      // The collected log text is copied out of the StringBuffer and encoded as a hex string
      // before it is handed to the result command.
      java.lang.StringBuffer results = this.SWP.getResults();
      int resultLength = results.length();
      char[] dst = new char[resultLength];
      results.getChars(0, resultLength, dst, 0);
      string resultText = new string(dst);
      string hexString = CATUtilities.encodeToHexString(resultText);
      CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iDialog);
      documentManager.activate("CATJadWkpGenResult", hexString);
    }

    public void initParameters(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      this.WPSConfig = new CATConfigWPSServer();
      CATSession session = iDialog.getSession();
      this.eAppConfig = new CATConfigEAppServer(session, "CATJadPortalConfig");
      string ResultOutput = "C:\\tmp";
      this.initFields(this.WPSConfig, this.eAppConfig, ResultOutput);
    }
  }
}
