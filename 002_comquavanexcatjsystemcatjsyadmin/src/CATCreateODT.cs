/*
 * A wizard dialog gathers a workspace, framework, mode, module, package, environment keys,
 * database and PO choice, then writes a shell script under FunctionTests/TestCases and switches
 * the session into a recording window. onNext and onPrevious go through movePage, which skips
 * pages that the checkboxes and the mode leave unused. initPage then fills the page it lands on by
 * reading directories under the workspace path. Later pages build their paths from the _Workspace
 * text and the _FrameworkList selection made earlier. The _environment vector is shared:
 * onSelectEnv toggles it, EnvironmentModel.getState reads it, and execute writes it into the
 * script.
 */
using System;
using System.Reflection;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.catjsystem.catjsyodt;

namespace com.quavanex.catjsystem.catjsyadmin
{
	public partial class CATCreateODT : CATUserDialog
	{
        public  CATTextField    _Workspace;
        public  CATComboBox     _Modes;
        public  CATComboBox     _FrameworkList;
        public  CATComboBox     _ModuleList;
        public  CATComboBox     _PackageList;
        public  CATTextField    _ODTName;
        public  CATTextField    _DatabaseName;
        public  CATComboBox     _DatabaseDriver;
        public  CATCheckBox     _Database;
        public  CATCheckBox     _PO;
        public  CATComboBox     _POComboBox;
        public  CATTextField    _POFileName;
        public  CATLabel        _Label1;
        public  CATWizard       _Wizard;
        public  CATRadioButton  _Local;
        public  CATRadioButton  _Remote;
        public  CATCheckBox     _ExternKeys;
        public  CATCheckBox     _ExternWidgetPaths;
        public  CATTable        _EnvTable;
        
		/// <summary>
		/// Created on the first visit to the Environment page and kept afterwards, so returning to
		/// that page keeps the table and its selections.
		/// </summary>
		private CATCreateODT.EnvironmentModel _envModel;
        /// <summary>
        /// Environment keys in the order they were first selected; execute writes them in this
        /// order after -DODTEnv=.
        /// </summary>
        private java.util.Vector _environment;

		public CATCreateODT(CATDialog iParent, string iName)
			: base(iParent, iName, "CreateODT2")
		{
			_environment = new java.util.Vector();
		}

		public CATCreateODT()
		{
			_environment = new java.util.Vector();
		}

		public override void onCreate(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			initPage();
		}

		public void onCancel(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// Leaves by unstacking the wizard's document; no directory or script has been created
			// at this point.
			CATDocumentManager.getDocumentManager(_Wizard).unstack();
		}

		public void onNext(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			movePage(true);
			initPage();
		}

		public void onPrevious(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// Going back does not call initPage, so the page reached keeps the items it was filled
			// with before.
			movePage(false);
		}

		private void initPage()
		{
			if (StringImpl.equals(_Wizard.getPosition(), "Workspace"))
			{
				string installPath = _Wizard.getSession().getEnv().getValue("CATInstallPath", "").Replace(";", java.io.File.pathSeparator);
				// CATInstallPath may hold several paths, split by ';' or the path separator. Only the
				// part before the first separator is used, and a separator at index 0 leaves the
				// value whole. The workspace defaults to the parent directory of that path.
				if (StringImpl.indexOf(installPath, java.io.File.pathSeparator) > 0)
					installPath = StringImpl.substring(installPath, 0, StringImpl.indexOf(installPath, java.io.File.pathSeparator));
				// For example, "/ws/inst:/opt/x" on a ':' platform becomes "/ws/inst", and the
				// workspace field is set to "/ws".
				java.io.File installDir = new java.io.File(installPath);
				_Workspace.setText(installDir.getParent().ToString());
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Framework"))
			{
				java.io.File workspace = new java.io.File(_Workspace.getText());
				// File.list gives null when the workspace is not a readable directory, and the
				// empty array then yields an empty list.
				string[] fileArray = workspace.list() ?? new string[0];
				var validFrameworks = new java.util.Vector();
				for (int i = 0; i < fileArray.Length; i++)
				{
					// A framework must be a directory whose name ends in ".tst" and which holds an
					// IdentityCard directory; the name alone is not enough.
					if (!StringImpl.endsWith(fileArray[i], ".tst"))
						continue;
					java.io.File curFile = new java.io.File(workspace, fileArray[i]);
					if (!curFile.isDirectory())
						continue;
					java.io.File idCardFile = new java.io.File(curFile, "IdentityCard");
					if (idCardFile.isDirectory())
						validFrameworks.addElement(fileArray[i]);
				}
				_FrameworkList.setItems(validFrameworks.elements());
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "ODT"))
			{
				// Index 0 is the mode for which movePage skips Module and Package and execute
				// records a .jdr file. Any other index is handled as a Java control class.
				_Modes.setItemList(new String[2]{ "JDR Script", "Java Program" });
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Module"))
			{
				java.io.File workspace = new java.io.File(_Workspace.getText());
				java.io.File framework = new java.io.File(workspace, _FrameworkList.getSelection());
				// ModulesFilter keeps only subdirectories whose names end in ".mj".
				string[] fileArray = framework.list(new CATCreateODT.ModulesFilter());
				_ModuleList.setItems(fileArray);
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Package"))
			{
				java.io.File srcRootDir = new java.io.File(_Workspace.getText() + java.io.File.separator + _FrameworkList.getSelection() + java.io.File.separator + _ModuleList.getSelection() + java.io.File.separator + "src");
				// The list is emptied first because fillPackages only appends, and each visit
				// would otherwise add duplicates.
				_PackageList.setItems(new String[0]);
				fillPackages(srcRootDir, null);
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Environment"))
			{
				// The model is built once, so its start and stop are left to the table that holds
				// it.
				if (_envModel != null)
					return;
				_envModel = new EnvironmentModel(this);
				_EnvTable.setKeyModel(_envModel);
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Database"))
			{
				// An empty name passed to fillDBCombobox fills the items without forcing a
				// selection.
				if (_FrameworkList.getSelection() != null)
					fillDBCombobox("");
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "PO"))
			{
				java.io.File workspace = new java.io.File(_Workspace.getText());
				java.io.File framework = new java.io.File(workspace, _FrameworkList.getSelection());
				java.io.File ft = new java.io.File(framework, "FunctionTests");
				java.io.File input = new java.io.File(ft, "InputData");
				java.io.File po = new java.io.File(input, "PO");
				string[] fileArray = po.list() ?? new string[0];
				var validPO = new java.util.Vector();
				for (int i = 0; i < fileArray.Length; i++)
					if (StringImpl.endsWith(fileArray[i], ".xml"))
						validPO.addElement(StringImpl.substring(fileArray[i], 0, StringImpl.length(fileArray[i]) - 4));
				_POComboBox.setItems(validPO.elements());
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Finish"))
			{
				_Label1.setTitle(_Label1.getTitle() + _ODTName.getText());
			}
		}

		private void movePage(bool iMoveNext)
		{
			if (iMoveNext)
			{
				// On the Finish page Next does not move the wizard: it calls finish and returns,
				// so no page is initialised.
				if (StringImpl.equals(_Wizard.getPosition(), "Finish"))
				{
					finish();
					return;
				}
				_Wizard.moveNext();
			}
			else
				_Wizard.movePrevious();

			// The checks run on the page just reached. An unused page triggers one more step in
			// the same direction, so several unused pages in a row are passed by recursion; with
			// mode index 0 both Module and Package are passed.
			if (StringImpl.equals(_Wizard.getPosition(), "Database"))
			{
				if (!_Database.getState())
					movePage(iMoveNext);
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "PO"))
			{
				if (!_PO.getState())
					movePage(iMoveNext);
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Module"))
			{
				if (_Modes.getSelectionIndex() == 0)
					movePage(iMoveNext);
			}
			else if (StringImpl.equals(_Wizard.getPosition(), "Package"))
			{
				if (_Modes.getSelectionIndex() == 0)
					movePage(iMoveNext);
			}
		}

		/// <summary>
		/// Only leaf directories become packages, with separators replaced by dots. With
		/// src/com/a/b and src/com/c, the list gets "com.a.b" and "com.c" but not "com". When src
		/// itself has no subdirectories, nothing is added, because iSubDir is still null.
		/// </summary>
		private void fillPackages(java.io.File srcRootDir, string iSubDir)
		{
			java.io.File path = (iSubDir != null)
				? new java.io.File(srcRootDir + java.io.File.separator + iSubDir)
				: srcRootDir;
			string[] dirs = path.list(new CATCreateODT.DirsFilter()) ?? new string[0];
			if (dirs.Length == 0)
			{
				if (iSubDir != null)
					_PackageList.addItem(StringImpl.replace(iSubDir, java.io.File.separatorChar, '.'));
			}
			else
			{
				for (int i = 0; i < dirs.Length; ++i)
					fillPackages(srcRootDir, (iSubDir != null) ? iSubDir + java.io.File.separator + dirs[i] : dirs[i]);
			}
		}

		/// <summary>
		/// Lists the *.JSYSTEMDB.zip files in FunctionTests/InputData with the 14-character suffix
		/// removed, so "sales.JSYSTEMDB.zip" shows as "sales". A non-empty name is then selected.
		/// </summary>
		private void fillDBCombobox(string name)
		{
			java.io.File workspace = new java.io.File(_Workspace.getText());
			java.io.File framework = new java.io.File(workspace, _FrameworkList.getSelection());
			java.io.File ft = new java.io.File(framework, "FunctionTests");
			java.io.File input = new java.io.File(ft, "InputData");
			string[] fileArray = input.list() ?? new string[0];
			var validDB = new java.util.Vector();
			for (int i = 0; i < fileArray.Length; i++)
				if (StringImpl.endsWith(fileArray[i], ".JSYSTEMDB.zip"))
					validDB.addElement(StringImpl.substring(fileArray[i], 0, StringImpl.length(fileArray[i]) - 14));
			_DatabaseDriver.setItems(validDB.elements());
			if (!StringImpl.equals(name, ""))
				_DatabaseDriver.setSelection(name);
		}

		public void onAddPO(CATDialog iDialog, CATNotification iNotification, object iData)
		{
		}

		public void onSelectEnv(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// Each click toggles membership, so selecting a key twice removes it again.
			string key = ((CATCellActionNotification) iNotification).getSelection()._key;
			if (_environment.contains(key))
				_environment.removeElement(key);
			else
				_environment.addElement(key);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void execute(int iMode, string iWorkspace, string iFramework, string iModule, string iPackage, string iODTName, string iDatabase, string iPO)
		{
			CATDocumentManager documentmanager = CATDocumentManager.getDocumentManager(_Wizard);
			// A trailing ".sh" is dropped so that "t1.sh" gives t1.sh, t1.jdr or t1.java rather
			// than t1.sh.sh.
			if (StringImpl.endsWith(iODTName, ".sh"))
				iODTName = StringImpl.substring(iODTName, 0, StringImpl.length(iODTName) - 3);
			java.io.File workspace = new java.io.File(iWorkspace);
			java.io.File framework = new java.io.File(workspace, iFramework);
			java.io.File ft = new java.io.File(framework, "FunctionTests");
			// mkdir creates one level only, so the directories are created parent first. It does
			// not fail when a directory already exists, and the framework directory must already
			// exist.
			ft.mkdir();
			java.io.File input = new java.io.File(ft, "InputData");
			input.mkdir();
			java.io.File tests = new java.io.File(ft, "TestCases");
			tests.mkdir();
			java.io.File poDir = new java.io.File(input, "PO");
			poDir.mkdir();
			java.io.File sh = new java.io.File(tests, iODTName + ".sh");
			var script = new java.io.FileWriter(sh);
			script.write("# CATJDialog Record ODT - generated file\n");
			if (_Remote.getState())
				script.write("SetOdtParam TYPE=WAS\n\n");
			if (_PO.getState())
				script.write("cp -rp $ADL_ODT_IN/PO/" + iPO + ".xml $ADL_ODT_TMP/po.xml\n");
			// The command goes on one line, for example: CATJRunOdt -DODTEnv=A,B
			// -DdatabaseName=sales.JSYSTEMDB.zip -Duser=<id> com.quavanex.catjdialog.CATReplay
			// t1.jdr. Each option appears only when its checkbox or list allows it.
			script.write("CATJRunOdt");
			if (_environment != null && _environment.size() > 0)
			{
				script.write(" -DODTEnv=");
				for (int i = 0; i < _environment.size(); i++)
				{
					if (i > 0)
						script.write(",");
					script.write((string) _environment.elementAt(i));
				}
			}
			if (_Database.getState())
				script.write(" -DdatabaseName=" + iDatabase + ".JSYSTEMDB.zip");
			if (_PO.getState())
				script.write(" -Duser=" + documentmanager.getSession().getUserID());
			CATRecord recordSupport = null;
			if (iMode == 0)
			{
				string jdrFile = iODTName + ".jdr";
				script.write(" com.quavanex.catjdialog.CATReplay ");
				script.write(jdrFile);
				java.io.File jdr = new java.io.File(input, jdrFile);
				// The script replays the .jdr from InputData, and the same file is given to the
				// CATRecord.
				recordSupport = new CATRecord(jdr, _ExternWidgetPaths.getState(), _ExternKeys.getState(), false);
			}
			else
			{
				string fullODT = iPackage + "." + iODTName;
				script.write(" ");
				script.write(fullODT);
				// The control class path mirrors the package. Package "p.q" in module "m.mj" gives
				// <framework>/m.mj/src/p/q/t1.java, and the script names p.q.t1.
				string controlFileName = framework.getPath() + java.io.File.separator + iModule + java.io.File.separator + "src" + java.io.File.separator + StringImpl.replace(iPackage, '.', java.io.File.separatorChar) + java.io.File.separator + iODTName + ".java";
				var controlFile = new java.io.File(controlFileName);
				recordSupport = new CATRecord(iODTName, iPackage, controlFile, input, _ExternWidgetPaths.getState(), _ExternKeys.getState(), false);
			}
			script.write("\n");
			script.close();
			CATPO po = documentmanager.getSession().getPO();
			documentmanager.getSession().getEnv();
			// iPO is passed even when the PO page was skipped.
			po.switchODTMode(poDir + java.io.File.separator + iPO + ".xml", documentmanager.getSession().getEnv());
			CATSessionManager sessionmanager = CATSessionManager.getSessionManager(_Wizard.getSession());
			CATDocumentManager docmanager = sessionmanager.newCommandWindow(null, true);
			// The document name is read before unstack. A value of "portal" selects
			// ODTPortalControl; any other value, or null, selects ODTControl.
			string s = CATDocumentManager.getDocument(_Wizard);
			documentmanager.unstack();
			// The record support is attached after the wizard has been unstacked, and before the
			// new command window is activated under the document manager's name.
			documentmanager._internalSetRecordSupport(recordSupport);
			if (s != null && StringImpl.equals(s, "portal"))
				docmanager.activate("ODTPortalControl", documentmanager.getName());
			else
				docmanager.activate("ODTControl", documentmanager.getName());
		}

		[JavaFlags(34)]
		[InnerAttribute]
		private class EnvironmentModel : CATKeyTableModel
		{
            private CATOdtInitManager _mgr;
            private string[] _names;
			private CATCreateODT c;

            public override void getKeys(int iFirst, string[] oKeys)
            {
                // Copies a window of names, starting at iFirst and as long as oKeys. With five
                // names, iFirst 2 and oKeys of length 3, it gives names 2 to 4.
                Array.Copy(_names, iFirst, oKeys, 0, oKeys.Length);
            }

            public override string getCell(string iKey, int iColumn)
            {
                if (iColumn == 0)
                    return iKey;
                else
                {
                    string description = _mgr.getInitServiceDescription(iKey);
                    if (description == null)
                        description = c._EnvTable.getNLS("NoDesc", "no desc.");
                    return description;
                }
            }

            public override int getColumnCount()
            {
                return 2;
            }

            public override string getColumnTitle(int iColumn)
            {
                if (iColumn == 0)
                    return c._EnvTable.getNLS("Name", "_name_");
                else
                    return c._EnvTable.getNLS("Description", "_desc_");
            }

            public override int getKeyCount()
            {
                return _names.Length;
            }

            public override int getType(string iKey, int iColumn)
            {
                // Column 0 reports type 2 and column 1 type 0.
                if (iColumn == 0)
                    return 2;
                else
                    return 0;
            }

            public override bool getState(string iKey, int iColumn)
            {
                // The answer comes from the outer dialog's _environment, so rows match what
                // onSelectEnv has toggled.
                return c._environment.contains(iKey);
            }

            public override void start(CATSession iSession)
            {
                _mgr = (CATOdtInitManager) CATServerManager.getServer(c._EnvTable.getSession().getEnv(), "CATJsyOdtInit");
                _names = _mgr.getInitServiceNames();
            }

            public override void stop(CATSession iSession)
            {
                _mgr = null;
                _names = null;
            }
			[JavaFlags(2)]
			public EnvironmentModel(CATCreateODT paramCATCreateODT) : base()
			{
				// Keeps the outer dialog so the model can reach _EnvTable and the shared
				// _environment.
				c = paramCATCreateODT;
				c.GetType();
			}
		}

		[JavaInterfaces("1;java/io/FilenameFilter;")]
		[JavaFlags(44)]
		public class ModulesFilter : java.io.FilenameFilter
		{
			/// <summary>
			/// Accepts only subdirectories named with ".mj"; plain files with that suffix are
			/// rejected.
			/// </summary>
			public virtual bool accept(java.io.File dir, string name)
			{
				if (!StringImpl.endsWith(name, ".mj"))
					return false;
				java.io.File subDir = new java.io.File(dir, name);
				return subDir.isDirectory();
			}
		}

		[JavaInterfaces("1;java/io/FilenameFilter;")]
		[JavaFlags(44)]
		public class DirsFilter : java.io.FilenameFilter
		{
			public virtual bool accept(java.io.File dir, string name)
			{
				// Accepts every subdirectory, whatever its name; fillPackages uses this to walk
				// the source tree.
				java.io.File subDir = new java.io.File(dir, name);
				return subDir.isDirectory();
			}
		}
	}
}
