using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNPEWSImpl.settings.view;

namespace com.quavanex.PPRNPEWSImpl.settings.model
{
	/// <summary>
	/// The settings of the adapters as the user edits them (the dialog LORDELORAdapterSettings):
	/// the adapters that have a web service registered, the settings repository of the user, and
	/// the view of the chosen adapter's settings, which saves them when they check.
	/// </summary>
	public class LORDELORAdapterSettingsModel
	{
		private const System.String SUFFIX = ".WebService";

		public CATComboBox _Adapters;
		public CATFrame _Frame;
		private CATSetting _settings;
		private LORDELORAdapterView _view;

		public LORDELORAdapterSettingsModel()
		{
		}

		public virtual CATSetting getSettings()
		{
			if (_settings == null)
				_settings = new CATSetting(CATSession.getCurrentSession().getEnv(), false);
			return _settings;
		}

		/// <summary>
		/// The settings of the adapter can be used: a server, and a port that is a number, for an
		/// adapter whose layout has them.
		/// </summary>
		public virtual bool checkAdapter(CATSession iSession, LORDELORSettingAdapter iSettingAdapter)
		{
			System.String server = iSettingAdapter.getValue("Server");
			System.String port = iSettingAdapter.getValue("Port");
			if (server != null && server.Trim().Length == 0)
				return false;
			if (port == null)
				return true;
			try
			{
				return java.lang.Integer.parseInt(port.Trim()) > 0;
			}
			catch (java.lang.NumberFormatException e)
			{
				return false;
			}
		}

		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			_settings = new CATSetting(iDialog.getSession().getEnv(), false);
			System.String[] keys = WSRegisterManager.getRegistryKeys("", SUFFIX);
			System.String[] adapters = new System.String[keys.Length];
			for (int i = 0; i < keys.Length; i++)
				adapters[i] = keys[i].Substring(0, keys[i].Length - SUFFIX.Length);
			_Adapters.setItems(adapters);
			if (adapters.Length > 0)
				showAdapter(adapters[0]);
		}

		public virtual void onSelectAdapter(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			showAdapter(_Adapters.getSelection());
		}

		/// <summary>
		/// Checks the values shown and saves them; refused, they stay out of the repository.
		/// </summary>
		public virtual void onSave(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			_view.saveAdapterSettings(false);
			if (_view.checkAdapter())
				_view.saveAdapterSettings(true);
			else
			{
				_settings = null;
				CATDocumentManager.getDocumentManager(_Frame).MessageBox(_Frame.getNLS("CheckTitle", "Settings"), _Frame.getNLS("CheckFailed", "The adapter needs a server and a port number."), 1);
			}
		}

		public virtual void onReset(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			_view.resetAdapterSettings();
		}

		private void showAdapter(System.String iAdapter)
		{
			if (_view != null)
				((CATDialog) _view).requestDestruction();
			_view = new LORDELORAdapterSettingsView(this, _Frame, iAdapter);
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
