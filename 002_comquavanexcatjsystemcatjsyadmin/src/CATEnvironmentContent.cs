/*
 * Edits the variables of one named environment, and is itself the key model of the _Content table.
 * Each environment's repository is cached in the option panel, so edits stay until onOK or onSave
 * flushes them to the session. onDocumentChanged picks the environment and binds the table and
 * toolbar. onSet, onDelete and onCommand change the repository and then reload through start and
 * refreshContent.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsyadmin
{

public class CATEnvironmentContent : CATKeyTableModel, CATKeyTableModelCtxMenuEx
{
	/** Building components. */
	public CATOptionPanel _Option;
	public CATTable _Content;
	public CATTextField _Name;
	public CATTextField _Value;
	public CATDialogBox _DialogBox;
	/** Variables. */
	private String _EnvName;
	private CATMenuModel _menu;
	/// <summary>
	/// Toolbar and context menu entries; onCommand matches on these exact strings.
	/// </summary>
	private static String[] _commands = new String[] { "Edit", "Delete" };

	public CATEnvironmentContent()
	 : base()
	{
	}

	/// <summary>
	/// Creates the repository on first use and stores it under "Environment_" plus the name, so
	/// "Dev" uses "Environment_Dev". Later calls return the same object with its unflushed edits.
	/// </summary>
	public CATEnvironmentRepository getEnvRep(String iName)
	{
		CATEnvironmentRepository rep = (CATEnvironmentRepository) _Option.getOptionRepository("Environment_" + iName);
		if (rep == null)
		{
			rep = new CATEnvironmentRepository(iName);
			_Option.setOptionRepository("Environment_" + iName, rep);
		}
		return rep;
	}

	public override void getKeys(int iOffset, String[] oKeys)
	{
		CATEnvironmentRepository rep = getEnvRep(_EnvName);

		Array.Copy(rep.getVariables(), iOffset, oKeys, 0, oKeys.Length);
	}
	
	public override String getCell(String iKey, int iColumn)
	{
		if (iColumn == 0)
			return iKey;
		if (iColumn == 1)
		{
			CATEnvironmentRepository rep = getEnvRep(_EnvName);
			return rep.getValue(iKey, "");
		}
		// Any column other than 0 and 1 gives null.
		return null;
	}
	
	public override int getColumnCount()
	{
		return 2;
	}
	public override String getColumnTitle(int iColumn)
	{

		if (iColumn == 0)
			return _Content.getNLS("Column.Name", "Name");
		if (iColumn == 1)
			return _Content.getNLS("Column.Value", "Value");
		return null;
	}
	
	public override int getKeyCount()
	{
		CATEnvironmentRepository rep = getEnvRep(_EnvName);
		return rep.getVariablesLength();
	}

	public void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		_menu = new CATSimpleMenuModel(iDialog, _commands);
		_Content.setToolbar(_menu);
	}

	public void onClose(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATDocumentManager.getDocumentManager(iDialog).unstack();
	}

	public void onOK(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATEnvironmentRepository rep = getEnvRep(_EnvName);
		// onOK and onSave do the same flush; neither closes the document.
		rep.flush(iDialog.getSession(), true);
	}

	public void onSave(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATEnvironmentRepository rep = getEnvRep(_EnvName);
		rep.flush(iDialog.getSession(), true);
	}

	public void onSet(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		// An empty name is ignored; otherwise the value is set and the table reloaded.
		if (_Name.getText() != "")
		{
			CATEnvironmentRepository rep = getEnvRep(_EnvName);
			rep.setValue(_Name.getText(), _Value.getText());
			start(iDialog.getSession());
			refreshContent();
		}
	}
	public void onDelete(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATEnvironmentRepository rep = getEnvRep(_EnvName);
		// Deletes the variable named in the text field, then clears both fields.
		rep.delVariable(_Name.getText());
		_Name.setText("");
		_Value.setText("");
		start(iDialog.getSession());
		refreshContent();
	}

	public void onCommand(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATMenuNotification notification = (CATMenuNotification) iNotification;
		String key = "";
		// The nested else belongs to the length test. A null array keeps key "" and both branches
		// below are skipped, an empty array returns, and otherwise the first selected key is used.
		String[] keys = _Content.getSelectedKeys();
		if (keys != null)
			if (keys.Length > 0)
				key = keys[0];
			else
				return;
		if ((notification.getCommand() == "Delete") && (keys != null))
		{
			CATEnvironmentRepository rep = getEnvRep(_EnvName);
			rep.delVariable(key);
			// The selection is cleared because the deleted key no longer exists.
			_Content.setSelectedKeys(null);
			start(iDialog.getSession());
			refreshContent();
		}
		else if ((notification.getCommand() == "Edit") && (keys != null))
		{
			// Edit copies the key and its value into the fields so that onSet can save the change.
			_Name.setText(key);
			CATEnvironmentRepository rep = getEnvRep(_EnvName);
			_Value.setText(rep.getValue(key, ""));
		}
	}

	public void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		// Rebinds the table and toolbar to the new document's environment whenever it changes: the
		// environment the document names, else the session's one.
		_EnvName = CATDocumentManager.getDocument(iDialog);
		if (_EnvName == null)
			_EnvName = _Content.getSession().getEnv().getName();
		_Content.setKeyModel(this);
		_menu = new CATSimpleMenuModel(iDialog, _commands);
		_Content.setToolbar(_menu);
	}

	public override CATMenuModel getContextualMenu(String iKey, int iCol)
	{
		// Every row and column gets the same toolbar menu.
		return _menu;
	}
}

}
