/*
 * Event handlers for a configuration dialog that copy widget values into a settings store under
 * the "WorkspaceDBConfig" section and run database and vault checks, showing each result as a
 * label title and image. Every handler shares the _settings object and the public widget fields.
 * None of these is assigned in this class, so they must be set before any handler fires. The
 * database handlers each get an access object for the dialog's session from LORDELORAccessFactory,
 * call testConnection, and act only if it returns true. onTestVaultConnection also saves the vault
 * checkbox state, after it may have cleared that box.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysetting;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.pprgenericws;
using com.ms.vjsharp.lang;
using java.io;
using java.util;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	public partial class ENOVFavoritesConfig
	{
		/// <summary>
		/// Static, so it is shared by all instances; only onTestConnection writes to it here,
		/// logging the saved DSName.
		/// </summary>
		private static CATTrace _trace;
		/// <summary>
		/// Every write in this class uses section "WorkspaceDBConfig" and a trailing flag of 0.
		/// </summary>
		private CATSetting _settings;
		public CATLabel _DSName;
		public CATButton _onTestConnect;
		public CATButton _onInitAdapters;
		public CATButton _onRemoveAdapters;
		public CATButton _onTestvaultConnect;
		public CATOptionPanel _option;
		public CATFrame _WorkspaceDBConfig;
		public CATLabel _connectionImg;
		public CATLabel _adaptersImg;
		public CATLabel _noadaptersImg;
		public CATLabel _VaultActLabel;
		public CATLabel _vaultchoice;
		public CATLabel _vaultconnectionImg;
		public CATLabel _DSNameLabel;
		public CATLabel _vaultconnectiontext;
		public CATCheckBox _cbActivateVault;
		public CATComboBox _Combo1;
		public CATLabel _CacheActLabel;
		public CATCheckBox _cbActivateUploadCache;
		public CATLabel _CacheDirLabel;
		public CATTextField _CacheDirValue;
		public CATButton _CacheSetValue;
		public CATComboBox _HistoryNumberValue;
		
		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// Passes the same three arguments straight to onInit.
			onInit(iDialog, iNotification, iData);
		}
		
		public virtual void onComboHistory(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			String value = _HistoryNumberValue.getSelection();
			// parseInt throws if the selection is not an integer string, and nothing here catches
			// it; a selection of "10" is stored as the int 10.
			_settings.setInt("WorkspaceDBConfig", "HistoryNumber", java.lang.Integer.parseInt(value), (sbyte) 0);
		}
		
		public virtual void onActivateVault(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// This only passes the checkbox state on; the VaultActivation setting itself is
			// written by onTestVaultConnection.
			this.activateVaulParameters(iDialog.getSession(), _cbActivateVault.getState());
		}
		
		public virtual void onTestConnection(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			bool isOK = false;
			// The session property is removed before the factory is called below, so getAccess
			// does not find an instance stored under that key.
			iDialog.getSession().removeProperty("LORDELORAccess_Session_Instance");
			try
			{
				// Only CATSettingException is caught; if the save fails, the trace is skipped and
				// the test still runs with whatever DSName was stored before.
				_settings.setString("WorkspaceDBConfig", "DSName", _DSName.getTitle(), (sbyte) 0);
				_trace.println("DSName=" + _DSName.getTitle());
			}
			catch (CATSettingException e)
			{
				e.printStackTrace();
			}
			// A null access and a failed test give the same message and image.
			LORDELORAccess access = LORDELORAccessFactory.getAccess(iDialog.getSession());
			if (access != null)
			{
				isOK = access.testConnection();
				if (isOK)
				{
					// Table and view creation runs only after a successful test.
					LORDELORAccessFactory.getAccess(iDialog.getSession()).createTableandViews();
					_connectionImg.setTitle(_WorkspaceDBConfig.getNLS("Complete", "Db connection OK"));
					_connectionImg.setImage("Complete.gif");
				}
				else
				{
					_connectionImg.setTitle(_WorkspaceDBConfig.getNLS("Incomplete", "Db connection failed"));
					_connectionImg.setImage("IncompleteDB.gif");
				}
			}
			else
			{
				_connectionImg.setTitle(_WorkspaceDBConfig.getNLS("Incomplete", "Db connection failed"));
				_connectionImg.setImage("IncompleteDB.gif");
			}
			// The status label is shown on every path, including the null-access one.
			_connectionImg.setVisibility(true);
		}
		
		public virtual void onInitAdapters(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			bool isOK = false;
			LORDELORAccess access = LORDELORAccessFactory.getAccess(iDialog.getSession());
			if (access != null)
			{
				isOK = access.testConnection();
				if (isOK)
				{
					// Looks up the WID for type "Network" and "Administrator" and deletes that
					// workspace's contents before CreateContentAdmin rebuilds them, so the rebuild
					// starts from an empty workspace.
					String sWID = access.getWIDFromTypeWorkspace("Network", "Administrator");
					access.deleteContainWS(sWID);
					LORDELORAccessFactory.getAccess(iDialog.getSession()).CreateContentAdmin();
					_adaptersImg.setTitle(_WorkspaceDBConfig.getNLS("DSComplete", "Data sources update OK"));
					_adaptersImg.setImage("Complete.gif");
				}
				else
				{
					_adaptersImg.setTitle(_WorkspaceDBConfig.getNLS("DSIncomplete", "Data sources update KO (check DB connection)"));
					_adaptersImg.setImage("IncompleteDB.gif");
				}
			}
			else
			{
				_adaptersImg.setTitle(_WorkspaceDBConfig.getNLS("DSIncomplete", "Data sources update KO (check DB connection)"));
				_adaptersImg.setImage("IncompleteDB.gif");
			}
			_adaptersImg.setVisibility(true);
		}
		
		public virtual void onRemoveAdapters(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			bool isOK = false;
			LORDELORAccess access = LORDELORAccessFactory.getAccess(iDialog.getSession());
			if (access != null)
			{
				isOK = access.testConnection();
				if (isOK)
				{
					FolderCreationUtils FCU = new FolderCreationUtils();
					// The access object only gates this step; the cleanup itself goes through
					// FolderCreationUtils using the session.
					FCU.cleanAdminContent(iDialog.getSession());
					_noadaptersImg.setTitle(_WorkspaceDBConfig.getNLS("NoDSComplete", "Data sources remove OK"));
					_noadaptersImg.setImage("Complete.gif");
				}
				else
				{
					_noadaptersImg.setTitle(_WorkspaceDBConfig.getNLS("NoDSIncomplete", "Data sources remove KO (check DB connection)"));
					_noadaptersImg.setImage("IncompleteDB.gif");
				}
			}
			else
			{
				_noadaptersImg.setTitle(_WorkspaceDBConfig.getNLS("NoDSIncomplete", "Data sources remove KO (check DB connection)"));
				_noadaptersImg.setImage("IncompleteDB.gif");
			}
			_noadaptersImg.setVisibility(true);
		}
		
		public virtual void onCacheNotification(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// Runs on each toggle, so the setting always matches the current checkbox state.
			_settings.setBoolean("WorkspaceDBConfig", "UploadCacheTmp", _cbActivateUploadCache.getState(), (sbyte) 0);
		}
		
		public virtual void onCacheSetValue(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// Two-click toggle: if the field is disabled, it is enabled and the button reads
			// "Set". If it is enabled, it is disabled, its text is saved and the button reads
			// "Edit". Only the second click saves.
			if (!_CacheDirValue.getEnable())
			{
				_CacheDirValue.setEnable(true);
				_CacheSetValue.setTitle(_WorkspaceDBConfig.getNLS("SetCacheDirValue", "Set"));
			}
			else
			{
				_CacheDirValue.setEnable(false);
				_settings.setString("WorkspaceDBConfig", "UploadCacheDir", _CacheDirValue.getText(), (sbyte) 0);
				_CacheSetValue.setTitle(_WorkspaceDBConfig.getNLS("EditCacheDirValue", "Edit"));
			}
		}
		
		public virtual void onTestVaultConnection(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			String VaultClientPath = "";
			// Items are removed from the last index down, so removing one does not shift the index
			// of those still to be removed.
			for (int i = _Combo1.getItemCount() - 1; i >= 0; i--)
				_Combo1.removeItem(i);
			// All result widgets are hidden before branching; the combo and its label reappear
			// only when the properties file is found.
			_onTestvaultConnect.setVisibility(true);
			_vaultconnectionImg.setVisibility(false);
			_vaultconnectiontext.setVisibility(false);
			_Combo1.setVisibility(false);
			_vaultchoice.setVisibility(false);
			// When the box is unchecked, no lookup is done and the status says the vault is not
			// activated.
			if (!_cbActivateVault.getState())
			{
				_vaultconnectionImg.setTitle(_WorkspaceDBConfig.getNLS("Vaultnotactivate", "Vault not activated, click on the ckeck box to activate it"));
				_vaultconnectionImg.setImage("IncompleteDB.gif");
				_vaultconnectiontext.setTitle("");
			}
			else
			{
				CATEnvironment env = iDialog.getSession().getEnv();
				// If env is null, no title is updated, but the labels are still made visible below
				// and the checkbox state is saved unchanged.
				if (env != null)
				{
					VaultClientPath = env.getValue("CATInstallPath", null);
					// Searches under CATInstallPath in "docs/java"; when several files match, only
					// the first is used.
					File[] vaultClientFile = CATUtilities.searchFiles(VaultClientPath, "docs/java", "VaultClient.properties");
					if (vaultClientFile.Length > 0)
					{
						_Combo1.setVisibility(true);
						_vaultchoice.setVisibility(true);
						VaultClientPath = vaultClientFile[0].getAbsolutePath();
						Enumeration vaultNamesEnum = VaultAccessFactory.getAccess().getVaultAliasNames();
						while (vaultNamesEnum.hasMoreElements())
							_Combo1.addItem((String) vaultNamesEnum.nextElement());
						// Saves whatever the combo reports as its selection right after it is
						// filled.
						_settings.setString("WorkspaceDBConfig", "CurrentVaultUsed", _Combo1.getSelection(), (sbyte) 0);
						// Both constructor arguments are the session user ID; the token is then
						// built from the login's user name.
						UserNamePassword login = new UserNamePassword(iDialog.getSession().getUserID(), iDialog.getSession().getUserID());
						SessionToken token = new SessionToken(login.getUserName());
						Status configStatus = VaultAccessFactory.getAccess().TestVaultConnection(iDialog.getSession(), token);
						// Any status other than "ok", in any letter case, counts as not certified.
						if (StringImpl.equalsIgnoreCase(configStatus.getStatus(), "ok"))
						{
							_vaultconnectionImg.setTitle(_WorkspaceDBConfig.getNLS("Vaultok1", "Vault connection certified on : ") + _Combo1.getSelection() + _WorkspaceDBConfig.getNLS("Vaultok2", " and VaultClient.properties found on : "));
							_vaultconnectionImg.setImage("Complete.gif");
							_vaultconnectiontext.setTitle(VaultClientPath);
						}
						else
						{
							_vaultconnectionImg.setTitle(_WorkspaceDBConfig.getNLS("Vaultoknotcertif", "Vault not certified, but VaultClient.properties found on : "));
							_vaultconnectionImg.setImage("IncompleteDB.gif");
							// Clearing the box here makes the final save store false.
							_cbActivateVault.setState(false);
							_vaultconnectiontext.setTitle(VaultClientPath);
						}
					}
					else
					{
						_vaultconnectionImg.setTitle(_WorkspaceDBConfig.getNLS("Vaultko", "Vault connection KO, VaultClient.properties not found"));
						_vaultconnectionImg.setImage("IncompleteDB.gif");
						_cbActivateVault.setState(false);
						_vaultconnectiontext.setTitle("");
					}
				}
			}
			_vaultconnectionImg.setVisibility(true);
			_vaultconnectiontext.setVisibility(true);
			// Written after any clearing above, so the stored flag reflects the outcome of this
			// test.
			_settings.setBoolean("WorkspaceDBConfig", "VaultActivation", _cbActivateVault.getState(), (sbyte) 0);
		}
		
		/// <summary>
		/// Empty constructor; the widgets and settings are assigned elsewhere.
		/// </summary>
		public ENOVFavoritesConfig()
		{
		}
	}
}
