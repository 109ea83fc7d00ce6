using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A panel of options: the widgets of an option command, over the setting they write
	/// (getSetting) and the option repositories they edit by name. The options dialog gives it
	/// its setting and repositories; else it has a setting of the session's user of its own.
	/// Once built it sends "Init" (on&lt;Init&gt;), and "FlushChanges" asks it to write what is being
	/// edited. A panel whose definition names a repository (repository="Repo") binds each widget
	/// inside it with a setting="Name" attribute to that value of the repository: the text field,
	/// check box or combo box shows it at Init and writes it on each change.
	/// </summary>
	public class CATOptionPanel : CATUserDialog
	{
		private static CATNotification _flushChanges = new CATNotification("FlushChanges");

		private CATSetting _setting;
		private java.util.Hashtable _repositories = new java.util.Hashtable();

		public CATOptionPanel()
		{
		}

		public virtual CATSetting getSetting()
		{
			if (_setting == null)
				_setting = new CATSetting(getSession().getEnv(), false);
			return _setting;
		}

		public virtual void setSetting(CATSetting iSetting)
		{
			_setting = iSetting;
		}

		public virtual CATOptionRepository getOptionRepository(System.String iName)
		{
			return (CATOptionRepository) _repositories.get(iName);
		}

		public virtual void setOptionRepository(System.String iName, CATOptionRepository iRepository)
		{
			_repositories.put(iName, iRepository);
		}

		/// <summary>
		/// The table the repositories are kept in, e.g. the options dialog's own.
		/// </summary>
		public virtual void setOptionRepositories(java.util.Hashtable iRepositories)
		{
			_repositories = iRepositories;
		}

		public virtual CATNotification getFlushChangesNotification()
		{
			return _flushChanges;
		}

		public override void onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			System.String repository = (_definition != null) ? _definition.getAttr("repository", null) : null;
			if (repository != null)
				bind(this, repository);
			sendNotification(new CATNotification("Init"));
		}

		private void bind(CATDialog iDialog, System.String iRepository)
		{
			for (java.util.Enumeration e = iDialog.getChildren(); e.hasMoreElements(); )
			{
				CATDialog widget = (CATDialog) e.nextElement();
				System.String name = (widget._definition != null) ? widget._definition.getAttr("setting", null) : null;
				if (name != null)
				{
					if (widget is CATTextField)
						((CATTextField) widget).setText(getSetting().getString(iRepository, name, ""));
					else if (widget is CATCheckBox)
						((CATCheckBox) widget).setState(getSetting().getBoolean(iRepository, name, false));
					else if (widget is CATComboBox)
						((CATComboBox) widget).setSelection(getSetting().getString(iRepository, name, null));
					widget.addCallback(new CATNotification(widget is CATTextField ? "Modify" : widget is CATCheckBox ? "Change" : "Select"), this, "onBoundValue", new System.String[] { iRepository, name });
				}
				bind(widget, iRepository);
			}
		}

		/// <summary>
		/// A bound widget changed: its value goes to the setting.
		/// </summary>
		public virtual void onBoundValue(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			System.String[] binding = (System.String[]) iData;
			System.Object value = null;
			if (iDialog is CATTextField)
				value = ((CATTextField) iDialog).getText();
			else if (iDialog is CATCheckBox)
				value = ((CATCheckBox) iDialog).getState();
			else if (iDialog is CATComboBox)
				value = ((CATComboBox) iDialog).getSelection();
			getSetting().setAttribute(binding[0], binding[1], value, 0);
		}
	}
}
