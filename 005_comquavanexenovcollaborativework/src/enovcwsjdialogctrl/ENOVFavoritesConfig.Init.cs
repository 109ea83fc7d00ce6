using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	/// <summary>
	/// The workspace's settings (repository WorkspaceDBConfig of the administrator): the database
	/// (DSName), the vault (VaultActivation, CurrentVaultUsed), the upload cache (UploadCacheTmp,
	/// UploadCacheDir) and the history's length (HistoryNumber).
	/// </summary>
	public partial class ENOVFavoritesConfig
	{
		private const String REPOSITORY = "WorkspaceDBConfig";

		static ENOVFavoritesConfig()
		{
			_trace = CATTrace.getTrace("ENOVFavoritesConfig");
		}

		/// <summary>
		/// Shows the values set; the results of the tests are hidden until a test runs.
		/// </summary>
		public virtual void onInit(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATSession session = iDialog.getSession();
			_settings = new CATSetting(session.getEnv(), true);
			_DSName.setTitle(_settings.getString(REPOSITORY, "DSName", session.getEnv().getValue("DSName", "enterprise")));
			bool vault = _settings.getBoolean(REPOSITORY, "VaultActivation", false);
			_cbActivateVault.setState(vault);
			_cbActivateUploadCache.setState(_settings.getBoolean(REPOSITORY, "UploadCacheTmp", false));
			_CacheDirValue.setText(_settings.getString(REPOSITORY, "UploadCacheDir", java.lang.System.getProperty("java.io.tmpdir")));
			_CacheDirValue.setEnable(false);
			String history = "" + _settings.getInt(REPOSITORY, "HistoryNumber", 10);
			for (int i = 0; i < _HistoryNumberValue.getItemCount(); i++)
				if (history.Equals(_HistoryNumberValue.getItem(i)))
					_HistoryNumberValue.setSelection(i);
			_connectionImg.setVisibility(false);
			_adaptersImg.setVisibility(false);
			_noadaptersImg.setVisibility(false);
			activateVaulParameters(session, vault);
		}

		/// <summary>
		/// Keeps the vault's activation and shows its test only while it is active.
		/// </summary>
		public virtual void activateVaulParameters(CATSession iSession, bool iActivated)
		{
			_settings.setBoolean(REPOSITORY, "VaultActivation", iActivated, (sbyte) 0);
			_settings.saveRepo(REPOSITORY);
			_onTestvaultConnect.setVisibility(iActivated);
			_vaultchoice.setVisibility(false);
			_Combo1.setVisibility(false);
			_vaultconnectionImg.setVisibility(false);
			_vaultconnectiontext.setVisibility(false);
		}
	}
}
