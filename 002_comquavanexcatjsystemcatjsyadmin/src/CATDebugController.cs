/*
 * A debug panel controller. onCreate fills the theme combo from the .XMLTheme files under the
 * install path and binds three tables to inner models: dialog command names, traces and the
 * session environment. Clicking a command activates it, clicking a trace toggles it, and onApply
 * stores the chosen theme in CATDialogLook. Each model loads its data in start and drops it in
 * stop, except the environment model, which reads the environment on every call.
 */
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsyadmin 
{
public class CATDebugController
{
	/** Components. */
	public CATComboBox _Look;
	public CATTable _Commands;
	public CATTable _Traces;
	public CATTable _env;

	public virtual void onEditEnv(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		// Opens the environment editor on top of this document.
		CATDocumentManager.getDocumentManager(iDialog).stack("CATJadEnvEditor", null);
	}

	/** 
	 * Manage command onCreate
	 */
	public virtual void onCreate(CATDialog iSource, CATNotification iNotification, Object iData)
	{
		String installPath = _Look.getSession().getEnv().getValue("CATInstallPath", null);
		// The theme names come from the .XMLTheme files under resources/stylesheets; the current
		// theme is then selected.
		String[] xmlFiles = CATUtilities.searchFileNames(installPath, "resources/stylesheets", ".XMLTheme");
		for (int i = 0; i < xmlFiles.Length; i ++)
			_Look.addItem(xmlFiles[i]);
		String lookName = CATTheme.getThemeName(_Look);
		_Look.setSelection(lookName);

		_Commands.setKeyModel(new CommandTableModel(this, _Commands));

		_Traces.setKeyModel(new TraceTableModel(this));
		_Traces.setSelectionMode(0);

		_env.setKeyModel(new EnvTableModel(this, _env.getSession().getEnv()));
	}

	/** 
	 * Manage command onApply
	 */
	public virtual void onApply(CATDialog iSource, CATNotification iNotification, Object iData)
	{
		// Only the variable is stored; reloading the theme is left to onReloadTheme.
		_Look.getSession().getEnv().setValue("CATDialogLook",_Look.getSelection());
	}

	/** 
	 * Manage command onCommand
	 */
	public virtual void onCommand(CATDialog iSource, CATNotification iNotification, Object iData)
	{
		CATDocumentManager dmgr  = CATDocumentManager.getDocumentManager(_Commands);
		// The selected key is a dialog name found by CommandTableModel.start; it is activated with
		// null data.
		dmgr.activate(_Commands.getSelection()._key, null);
	}

	/** 
	 * Manage command onTrace
	 */
	public virtual void onTrace(CATDialog iSource, CATNotification iNotification, Object iData)
	{
		bool newState = true;
		String key = (((CATCellActionNotification) iNotification).getSelection())._key;
		CATTrace trace = CATTrace.getTrace(key);
		// XOR with true flips the state: an active trace becomes inactive and the reverse.
		// refreshContent then redraws the state that getState reads.
		trace.activate(trace.isActivated() ^ newState);
		_Traces.getKeyModel().refreshContent();
	}

	/** 
	 * Manage command onReloadTheme
	 */
	public virtual void onReloadTheme(CATDialog iSource, CATNotification iNotification, Object iData)
	{
		CATHTMLTheme.reloadTheme();
	}

	private class CommandTableModel  : CATKeyTableModel
	{
		private void InitBlock(CATDebugController enclosingInstance)
		{
			this.enclosingInstance = enclosingInstance;
		}
		public CommandTableModel(CATDebugController enclosingInstance, CATTable iTable)
		{
			_table = null;
			_commands = null;

			InitBlock(enclosingInstance);
			_table = iTable;
			// Sorting column 0 ascending at construction gives start a last sort to apply to each
			// freshly loaded list.
			_table.sort(0, true);
		}

		public override void  getKeys(int iFirst, String[] oKeys)
		{
			Array.Copy(_commands, iFirst, oKeys, 0, oKeys.Length);
		}
		
		public override String getCell(String iKey, int iColumn)
		{
			return iKey;
		}
		
		public override int getColumnCount()
		{
			return 1;
		}
		public override String getColumnTitle(int iColumn)
		{
			return "Command Name";
		}
		
		public override int getKeyCount()
		{
			return _commands.Length;
		}
		public override bool isColumnSortable(int iColumn)
		{
			return true;
		}
		
		public override void  start(CATSession iSession)
		{
			// The .XMLDlg names under resources/dialog are reloaded on each start and then sorted
			// in the table's last sort direction.
			_commands = CATUtilities.searchFileNames(iSession.getEnv().getValue("CATInstallPath", null), "resources/dialog", ".XMLDlg");
			if (_table.getLastSort() != null)
				CATSortServices.sort(_commands, CATSortServices.getStringComparator(false), _table.getLastSort()._ascending);
		}

		public override void  stop(CATSession iSession)
		{
			_commands = null;
		}

		private CATTable _table;
		private String[] _commands;
		private CATDebugController enclosingInstance;
		
	} //End inner class
	
	private class TraceTableModel  : CATKeyTableModel
	{
		private void InitBlock(CATDebugController enclosingInstance)
		{
			this.enclosingInstance = enclosingInstance;
		}
		
		public override void  getKeys(int iFirst, String[] oKeys)
		{
			Array.Copy(_traces, iFirst, oKeys, 0, oKeys.Length);
		}
		public override String getCell(String iKey, int iColumn)
		{
			return iKey;
		}
		
		public override int getColumnCount()
		{
			return 1;
		}
		public override String getColumnTitle(int iColumn)
		{
			return "Trace Name";
		}
		
		public override int getKeyCount()
		{
			return _traces.Length;
		}
		public override int getType(String iKey, int iColumn)
		{
			return 2;
		}
		public override bool getState(String iKey, int iColumn)
		{
			// The state is read from CATTrace on each call, so it always matches the live trace.
			return (CATTrace.getTrace(iKey)).isActivated();
		}
		
		public override void  start(CATSession iSession)
		{
			// The names are copied into a Vector for CATUtilities.sort and then back into a new
			// array, giving a sorted list of every trace.
			_traces = CATTrace.getTraces();
			Vector v = new Vector(_traces.Length);
			for (int i = 0; i < _traces.Length; i++)
			  v.addElement(_traces[i]);
			CATUtilities.sort(v);
			_traces = new String[v.size()];
			v.copyInto(_traces);
		}

		public override void  stop(CATSession iSession)
		{
			_traces = null;
		}

		public TraceTableModel(CATDebugController enclosingInstance)
		{
			InitBlock(enclosingInstance);
		}
		private String[] _traces;
		private CATDebugController enclosingInstance;
	}
	
	private class EnvTableModel  : CATKeyTableModel
	{
		private void InitBlock(CATDebugController enclosingInstance)
		{
			this.enclosingInstance = enclosingInstance;
		}
		
		public EnvTableModel(CATDebugController enclosingInstance, CATEnvironment iEnv)
		{
			InitBlock(enclosingInstance);
			_env = iEnv;
		}
		
		public override void  getKeys(int iFirst, String[] oKeys)
		{
			// getVariables is called separately here and in getKeyCount, so both read the
			// environment as it is now.
			Array.Copy(_env.getVariables(), iFirst, oKeys, 0, oKeys.Length);
		}
		public override String getCell(String iKey, int iColumn)
		{
			if (iColumn == 0)
				return iKey;
			// A variable with no value shows as "- empty -".
			return _env.getValue(iKey, "- empty -");
		}
		
		public override int getColumnCount()
		{
			return 2;
		}
		public override String getColumnTitle(int iColumn)
		{
			if (iColumn == 0)
				return "Variable";
			return "Value";
		}
		
		public override int getKeyCount()
		{
			return _env.getVariables().Length;
		}

		private CATEnvironment _env;
		private CATDebugController enclosingInstance;
	}//End inner class
}
}
