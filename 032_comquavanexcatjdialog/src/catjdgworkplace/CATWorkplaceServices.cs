using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	/// <summary>
	/// The workplace builder's services: the workplaces (resources/workplace/*.XMLWkp), the
	/// configuration kept in a setting repository of the user (the result folder ResultOutput,
	/// the application server), and the builder's output: its lines (POUT) make the results and
	/// go, by flushOutput, to WorkplaceBuilder.log in the result folder.
	/// </summary>
	public class CATWorkplaceServices
	{
		public const System.String FOLDER = "resources/workplace";
		public const System.String EXTENSION = ".XMLWkp";

		private CATSession _session;
		private System.String _repository;
		private CATSetting _setting;
		private CATWorkplaceProfile[] _profiles;
		private CATConfigEAppServer _appConfig;
		private System.String _resultDir;
		private java.lang.StringBuffer _results = new java.lang.StringBuffer();
		private java.lang.StringBuffer _pending = new java.lang.StringBuffer();

		public CATWorkplaceServices()
		{
		}

		/// <summary>
		/// Reads the workplaces and the configuration of the repository; iFlags 0.
		/// </summary>
		public virtual void initConfig(CATSession iSession, System.String iRepository, int iFlags)
		{
			_session = iSession;
			_repository = iRepository;
			_setting = new CATSetting(iSession.getEnv(), false);
			java.io.File[] files = CATUtilities.searchFiles(iSession.getEnv().getValue("CATInstallPath", null), FOLDER, EXTENSION);
			_profiles = new CATWorkplaceProfile[files.Length];
			for (int i = 0; i < files.Length; i++)
				_profiles[i] = new CATWorkplaceProfile(CATXMLNode.createNode(files[i]));
			_appConfig = new CATConfigEAppServer(iSession, iRepository);
		}

		public virtual CATSession getSession()
		{
			return _session;
		}

		public virtual CATSetting getSetting()
		{
			return _setting;
		}

		public virtual System.String getRepository()
		{
			return _repository;
		}

		public virtual CATConfigEAppServer geteAppServerProfile()
		{
			return _appConfig;
		}

		/// <summary>
		/// The result folder last used, else workplaces in the temporary folder.
		/// </summary>
		public virtual System.String getTempRepPath()
		{
			return _setting.getString(_repository, "ResultOutput", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "workplaces"));
		}

		public virtual CATWorkplaceProfile[] getWorkplaceProfile()
		{
			return _profiles;
		}

		/// <summary>
		/// A line of the builder's output.
		/// </summary>
		public virtual void POUT(System.String iLine)
		{
			_results.append(iLine).append("\n");
			_pending.append(iLine).append("\n");
		}

		/// <summary>
		/// Writes the configuration and the workplaces chosen to the output.
		/// </summary>
		public virtual void Dump()
		{
			if (_appConfig != null)
				POUT("Application server: " + _appConfig.getURL(""));
			if (_resultDir != null)
				POUT("Result folder: " + _resultDir);
			for (int i = 0; _profiles != null && i < _profiles.Length; i++)
				POUT("Workplace " + _profiles[i].getName(1) + (_profiles[i].ShowFlg ? "" : " (not generated)"));
		}

		/// <summary>
		/// The application server and the result folder of this run, kept in the user's setting
		/// for the next one.
		/// </summary>
		public virtual void updateAppConfig(CATConfigEAppServer iConfig, System.String iResultDir)
		{
			_appConfig = iConfig;
			_resultDir = iResultDir;
			_setting.setAttribute(_repository, "eAppServer", iConfig.Server, 0);
			_setting.setAttribute(_repository, "eAppPort", new java.lang.Integer(iConfig.Port), 0);
			_setting.setAttribute(_repository, "eAppURLRoot", iConfig.URLRoot, 0);
			_setting.setAttribute(_repository, "ResultOutput", iResultDir, 0);
			_setting.saveRepo(_repository);
		}

		public virtual CATConfigEAppServer getAppConfig()
		{
			return _appConfig;
		}

		public virtual System.String getResultDir()
		{
			return (_resultDir != null) ? _resultDir : getTempRepPath();
		}

		/// <summary>
		/// Writes the output not yet written to WorkplaceBuilder.log in the result folder.
		/// </summary>
		public virtual void flushOutput()
		{
			System.IO.Directory.CreateDirectory(getResultDir());
			System.IO.File.AppendAllText(System.IO.Path.Combine(getResultDir(), "WorkplaceBuilder.log"), _pending.ToString());
			_pending.setLength(0);
		}

		public virtual java.lang.StringBuffer getResults()
		{
			return _results;
		}

		/// <summary>
		/// Writes a generated file in the result folder and tells it in the output.
		/// </summary>
		public virtual System.String writeResult(System.String iName, System.String iText)
		{
			System.IO.Directory.CreateDirectory(getResultDir());
			System.String path = System.IO.Path.Combine(getResultDir(), iName);
			System.IO.File.WriteAllText(path, iText);
			POUT("Written " + path);
			return path;
		}
	}
}
