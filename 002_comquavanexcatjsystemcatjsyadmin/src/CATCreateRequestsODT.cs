/*
 * A wizard that sets up a function test (ODT) for a framework in a workspace, writes its shell
 * script and then starts recording the session's requests into the script's input file. onCreate
 * fills the workspace from the install path, and the fill methods list the database archives and
 * PO files found under <workspace>/<framework>/FunctionTests/InputData. checkPageAvailability
 * skips wizard pages whose option is unchecked. onSelectEnv and EnvironmentModel share
 * _environment, which is the list of chosen init services. execute creates the folders, writes the
 * script, switches the PO to ODT mode, opens a control window, closes the wizard and starts a
 * CATRequestsRecord.
 */
using System;
using java.io;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsyhttprecord;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.catjsystem.catjsyodt;


namespace com.quavanex.catjsystem.catjsyadmin
{
public partial class CATCreateRequestsODT  : CATUserDialog
{
	/** Building components. */
	public CATTextField _Workspace;
	public CATComboBox _FrameworkList;
	public CATTextField _ODTName;
	public CATTextField _DatabaseName;
	public CATComboBox _ComboBox2;
	public CATCheckBox _Database;
	public CATCheckBox _PO;
	public CATComboBox _POComboBox;
	public CATTextField _POFileName;
	public CATLabel _Label1;
	public CATWizard _Wizard;
	public CATRadioButton _Local;
	public CATRadioButton _Remote;
	public CATCheckBox _TreeEventsWithPath;
	public CATCheckBox _ExternKeys;
	public CATCheckBox _ExternWidgetPaths;
	public CATTable _EnvTable;
	/** Variables. */
	private EnvironmentModel _envModel;
	/// <summary>
	/// Names of the chosen init services, in the order they were clicked; onSelectEnv toggles them,
	/// EnvironmentModel.getState reads them, and execute joins them with commas after -DODTEnv=.
	/// </summary>
	private Vector _environment;

	public CATCreateRequestsODT (CATDialog iParent,String iName) // throws ConstructionFailedException
	 : base (iParent, iName, "CATCreateRequestsODT")
	{

		_environment = new Vector();
	}

	public CATCreateRequestsODT () // throws ConstructionFailedException
	{

		_environment = new Vector();
	}

	/// <summary>
	/// After a wizard move, this keeps moving the same way past "Database" while _Database is
	/// unchecked, past "PO" while _PO is unchecked, and always past "Preferences". The recursion
	/// stops on the first page that is not skipped.
	/// </summary>
	private void checkPageAvailability (bool iMoveNext)
	{
		if (_Wizard.getPosition() == "Database")
		{
			if (!_Database.getState())
			{
				if (iMoveNext)
					_Wizard.moveNext();
				else
					_Wizard.movePrevious();
				checkPageAvailability (iMoveNext);
			}
		}
		else
		if (_Wizard.getPosition() == "PO")
		{
			if (!_PO.getState())
			{
				if (iMoveNext)
					_Wizard.moveNext();
				else
					_Wizard.movePrevious();
				checkPageAvailability (iMoveNext);
			}
		}
		else
		if (_Wizard.getPosition() == "Preferences")
		{
			if (iMoveNext)
				_Wizard.moveNext();
			else
				_Wizard.movePrevious();
			checkPageAvailability (iMoveNext);
		}
	}

	/** 
	 * Manage command onPrevious
	 */
	public void onPrevious(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		// The move comes first, so the skip check applies to the page just reached.
		_Wizard.movePrevious();
		checkPageAvailability (false);
	}

	public void fillDBCombobox(String name)
	{
		// For workspace "/w" and framework "Fw", the folder listed is
		// /w/Fw/FunctionTests/InputData.
		File workingDir = new File(new File(_Workspace.getText()), _FrameworkList.getSelection());
		File functionTestingDir = new File(workingDir, "FunctionTests");
		File dataDir     = new File(functionTestingDir, "InputData");
		String[] fileNames = dataDir.list();
		if (fileNames == null)
			fileNames = new String[0];
		Vector names = new Vector();
		String name2;
		// dataDir.list() returns null when InputData does not exist, so an empty listing is used
		// until the directory has been created.
		for (int i = 0; i < fileNames.Length; ++i)
		{
			if (fileNames[i].EndsWith(".JSYSTEMDB.zip"))
			{
				// 14 is the length of ".JSYSTEMDB.zip", so "base.JSYSTEMDB.zip" is listed as
				// "base"; execute adds the suffix back.
				name2 = fileNames[i].Substring(0, fileNames[i].Length - 14);
				names.addElement(name2);
			}
		}
		_ComboBox2.setItems(names.elements());
		// With an empty name, the combo keeps whatever selection setItems left.
		if (name != "")
			_ComboBox2.setSelection(name);
	}

	/// <summary>
	/// Lists InputData/PO and strips the 4-character ".xml", so "admin.xml" shows as "admin"; a
	/// missing folder gives an empty combo, and no selection is set.
	/// </summary>
	public void fillPOCombobox()
	{
		File workingDir = new File(new File(_Workspace.getText()), _FrameworkList.getSelection());
		File functionTestingDir = new File(workingDir, "FunctionTests");
		File dataDir     = new File(functionTestingDir, "InputData");
		File poDir       = new File(dataDir, "PO");
		String[] fileNames = poDir.list();
		if (fileNames == null)
			fileNames = new String[0];
		Vector names = new Vector();
		for (int i = 0; i < fileNames.Length; ++i)
			if (fileNames[i].EndsWith(".xml"))
				names.addElement(fileNames[i].Substring(0, fileNames[i].Length - 4));
		_POComboBox.setItems(names.elements());
	}

	public void fillFinish()
	{
		// Appends to the current title, so each call adds the ODT name again.
		_Label1.setTitle(_Label1.getTitle() + _ODTName.getText());
	}
	/** 
	 * Manage command onCreate
	 */
	public override void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		// CATInstallPath may hold several entries split by ';' or the path separator; only the
		// first is used, and the workspace defaults to its parent directory.
		String root = _Wizard.getSession().getEnv().getValue("CATInstallPath","").Replace(";", File.pathSeparator);
		// A separator at index 0 fails the > 0 test and leaves root whole. For "C:\a\inst;D:\b" on
		// Windows, root becomes "C:\a\inst" and the workspace becomes "C:\a".
		if (root.IndexOf(File.pathSeparator) > 0)
			root = root.Substring(0, root.IndexOf(File.pathSeparator));
		File file = new File(root);
		_Workspace.setText(file.getParent().ToString());
	}
	/** 
	 * Manage command onAddPO
	 */
	public void onAddPO(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
	}

	private void fillEnvironment()
	{
		// The model is built once; later calls keep the same model and the current choices.
		if (_envModel != null)
			return;
		_envModel = new EnvironmentModel(this);
		_EnvTable.setKeyModel(_envModel);
	}

	/** 
	 * Manage command onSelectEnv
	 */
	public void onSelectEnv(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		// The cell key is the service name, so a second click on the same row removes it again.
		CATCellActionNotification notif = (CATCellActionNotification) iNotification;
		String name = notif.getSelection()._key;
		if (_environment.contains(name))
			_environment.removeElement(name);
		else
			_environment.addElement(name);
	}
	/** 
	 * Manage command execute
	 */
	private void execute(String iWorkspace, String iFramework, String iODTName, String iDatabase, String iPO) // throws IOException
	{
		CATDocumentManager dmgr = CATDocumentManager.getDocumentManager (_Wizard);

		/** 
		 * We calculate local names  
		 */
		if (iODTName.EndsWith(".sh"))
			iODTName = iODTName.Substring(0, iODTName.Length - 3);

		String txtRequestsName = iODTName + ".script";

		/** 
		 * We ensure that the needed directories do exist.
		 */
		File workingDir = new File(new File(iWorkspace), iFramework);
		File functionTestingDir = new File(workingDir, "FunctionTests");

		// mkdir makes one level only and returns false instead of throwing, so parents must be
		// made before children; a missing workspace/framework folder only shows up when FileWriter
		// throws.
		functionTestingDir.mkdir();

		File dataDir = new File(functionTestingDir, "InputData");
		dataDir.mkdir();

		File scriptsDir = new File(functionTestingDir, "TestCases");
		scriptsDir.mkdir();

		File poDir       = new File(dataDir, "PO");
		poDir.mkdir();
		
		File scriptFile = new File(scriptsDir, iODTName + ".sh");
		FileWriter scriptStream = new FileWriter(scriptFile);
		scriptStream.write("# CATJDialog Record ODT - generated file\n");
		
		if (_Remote.getState())
			scriptStream.write("SetOdtParam TYPE=WAS\n\n");

		if (_PO.getState())
            scriptStream.write("cp -rp $ADL_ODT_IN/PO/" + iPO + ".xml $ADL_ODT_TMP/po.xml\n");
		scriptStream.write("CATJRunOdt");
		// For chosen services A and B this writes " -DODTEnv=A,B"; with none, the option is left
		// out.
		if ((_environment != null) && (_environment.size() > 0))
		{
			scriptStream.write(" -DODTEnv=");
			for (int i = 0; i < _environment.size(); ++i)
			{
				if (i > 0)
					scriptStream.write(",");
				scriptStream.write((String) _environment.elementAt(i));
			}
		}

		if (_Database.getState())
			scriptStream.write(" -DdatabaseName=" + iDatabase + ".JSYSTEMDB.zip");
		if (_PO.getState())
			scriptStream.write(" -Duser=" + dmgr.getSession().getUserID());
		// A full line reads like "CATJRunOdt -DODTEnv=A -DdatabaseName=db.JSYSTEMDB.zip
		// com.quavanex.catjsystem.catjsyadmin.CATRequestsReplay t.script".
		scriptStream.write(" com.quavanex.catjsystem.catjsyadmin.CATRequestsReplay ");
		scriptStream.write(txtRequestsName);
		scriptStream.write("\n");
		scriptStream.close();

		CATPO po = dmgr.getSession().getPO();
		CATEnvironment env = dmgr.getSession().getEnv();
		// The PO switches to InputData/PO/<iPO>.xml whatever the state of _PO.
		po.switchODTMode(poDir + File.separator + iPO + ".xml", dmgr.getSession().getEnv());

		CATSessionManager smgr = CATSessionManager.getSessionManager(_Wizard.getSession());
		// The control window is created before the wizard is unstacked, and its name goes to
		// RecordChecker so that the control window's own requests are not recorded.
		CATDocumentManager dmgr2 = smgr.newCommandWindow (null, true);

		dmgr.unstack();

		File txtRequestsFile = new File(dataDir, txtRequestsName);
		// The requests go to InputData/<name>.script, the same file named on the script's command
		// line; the recorder object is not kept here.
		new CATRequestsRecord(dmgr.getSession(), txtRequestsFile, true,  new RecordChecker(dmgr2.getName(), null));

		// The control window is opened on the recorded document's name.
		dmgr2.activate("ODTRequestsControl",dmgr.getName());
	}

	/** 
	 * Manage command onCancel
	 */
	public void onCancel(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATDocumentManager dmgr = CATDocumentManager.getDocumentManager(_Wizard);
		dmgr.unstack ();
	}

	/// <summary>
	/// Decides for each request whether to record it. It returns false for "html" requests whose
	/// "window" parameter equals the control frame name, and false for any servlet in the avoid
	/// list. A null list applies only the first rule.
	/// </summary>
	public class RecordChecker : CATRequestsRecord.CATIRecordChecker
	{
		private String _controlFrameName;
		private String[] _avoidServlets;

		public RecordChecker(String iControlFrameName, String[] iServlets)
		{
			_controlFrameName = iControlFrameName;
			_avoidServlets = iServlets;
		}

		public virtual bool record(String iServlet, String iPathInfo, CATServletRequest iRequest)
		{
			if ((iServlet == "html") && (_controlFrameName == iRequest.getParameter("window")))
				return false;
			if (_avoidServlets != null)
			{
				for (int i = 0; i < _avoidServlets.Length; ++i)
					if (_avoidServlets[i] == iServlet)
						return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Fills the environment table from the CATJsyOdtInit server's service names. start loads _mgr
	/// and _names and stop clears them, so the key and cell methods rely on start having run.
	/// </summary>
	private class EnvironmentModel : CATKeyTableModel
	{
		private CATOdtInitManager _mgr;
		private String[] _names;
		private CATCreateRequestsODT enclosingInstance;

		public EnvironmentModel(CATCreateRequestsODT enclosingInstance)
		{
			this.enclosingInstance = enclosingInstance;
		}

		public override void getKeys(int iFirst, String[] oKeys)
		{
			// Copies oKeys.Length names from iFirst on, so iFirst plus that length must stay
			// within _names.
			Array.Copy(_names, iFirst, oKeys, 0, oKeys.Length);
		}

		public override String getCell(String iKey, int iColumn)
		{
			if (iColumn == 0)
				return iKey;
			String desc = _mgr.getInitServiceDescription(iKey);
			// A service without a description shows the "NoDesc" text instead.
			if (desc == null)
				desc = enclosingInstance._EnvTable.getNLS("NoDesc", "no desc.");
			return desc;
		}

		public override int getColumnCount()
		{
			return 2;
		}

		public override String getColumnTitle(int iColumn)
		{
			if (iColumn == 0)
				return enclosingInstance._EnvTable.getNLS("Name", "_name_");
			return enclosingInstance._EnvTable.getNLS("Description", "_desc_");
		}

		public override int getKeyCount()
		{
			return _names.Length;
		}

		public override int getType(String iKey, int iColumn)
		{
			// The name column gets type 2 and the description column 0; getState gives that column
			// its value from _environment.
			if (iColumn == 0)
				return 2;
			return 0;
		}

		public override bool getState(String iKey, int iColumn)
		{
			return enclosingInstance._environment.contains(iKey);
		}

		public override void start(CATSession iSession)
		{
			_mgr = (CATOdtInitManager) CATServerManager.getServer(enclosingInstance._EnvTable.getSession().getEnv(), "CATJsyOdtInit");
			_names = _mgr.getInitServiceNames();
		}

		public override void stop(CATSession iSession)
		{
			_mgr = null;
			_names = null;
		}
	}
}
}
