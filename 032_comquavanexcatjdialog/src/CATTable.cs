using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A table over a model (row or key based). A clicked row is selected and sends Select; an
	/// activated row (double click) and a clicked check box cell send a CATCellActionNotification
	/// (CellAction); a column title sorts; a menu or
	/// toolbar command sends a CATMenuNotification (Menu, Toolbar) whose context is the cell.
	/// Selection mode: 0 none, 1 one row, 2 several rows.
	/// </summary>
	public class CATTable : CATDialog
	{
		private CATTableModel _model;
		private int _selectionMode = 1;
		private java.util.Vector _selectedRows = new java.util.Vector();
		private CATCellSelection _selection;
		private Sort _lastSort;
		private CATMenuModel _toolbar;
		private CATMenuNotification _toolbarNotification = new CATMenuNotification("Toolbar");
		/// <summary>
		/// Keys selected before the table has a key model: selected once it has one.
		/// </summary>
		private System.String[] _pendingKeys;

		public CATTable()
		{
		}

		public CATTable(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		public virtual void setModel(CATTableModel iModel)
		{
			_model = iModel;
			_selectedRows.removeAllElements();
			_selection = null;
			if (_pendingKeys != null && getKeyModel() != null)
			{
				System.String[] keys = _pendingKeys;
				_pendingKeys = null;
				setSelectedKeys(keys);
			}
		}

		public virtual CATTableModel getModel()
		{
			return _model;
		}

		public virtual void setKeyModel(CATKeyTableModel iModel)
		{
			setModel(iModel);
		}

		public virtual CATKeyTableModel getKeyModel()
		{
			return _model as CATKeyTableModel;
		}

		public virtual void setSelectionMode(int iMode)
		{
			_selectionMode = iMode;
		}

		/// <summary>
		/// The cell last clicked.
		/// </summary>
		public virtual CATCellSelection getSelection()
		{
			return _selection;
		}

		public virtual int[] getAllRowSelected()
		{
			int[] rows = new int[_selectedRows.size()];
			for (int i = 0; i < rows.Length; i++)
				rows[i] = ((java.lang.Integer) _selectedRows.elementAt(i)).intValue();
			return rows;
		}

		/// <summary>
		/// The rows selected, as getAllRowSelected.
		/// </summary>
		public virtual int[] getSelectedRow()
		{
			return getAllRowSelected();
		}

		public virtual void setSelectedRow(int[] iRows)
		{
			_selectedRows.removeAllElements();
			if (iRows != null)
				for (int i = 0; i < iRows.Length; i++)
					_selectedRows.addElement(new java.lang.Integer(iRows[i]));
		}

		public virtual void setSelectionAll(bool iSelected)
		{
			_selectedRows.removeAllElements();
			if (iSelected && _model != null)
				for (int i = 0; i < _model.getRowCount(); i++)
					_selectedRows.addElement(new java.lang.Integer(i));
		}

		public virtual System.String[] getSelectedKeys()
		{
			CATKeyTableModel model = getKeyModel();
			if (model == null || _selectedRows.isEmpty())
				return null;
			int[] rows = getAllRowSelected();
			System.String[] keys = new System.String[rows.Length];
			for (int i = 0; i < rows.Length; i++)
				keys[i] = model.getKey(rows[i]);
			return keys;
		}

		public virtual void setSelectedKeys(System.String[] iKeys)
		{
			_selectedRows.removeAllElements();
			CATKeyTableModel model = getKeyModel();
			_pendingKeys = (model == null) ? iKeys : null;
			if (iKeys == null || model == null)
				return;
			java.util.Vector keys = new java.util.Vector();
			for (int i = 0; i < iKeys.Length; i++)
				keys.addElement(iKeys[i]);
			for (int row = 0; row < model.getKeyCount(); row++)
				if (keys.contains(model.getKey(row)))
					_selectedRows.addElement(new java.lang.Integer(row));
		}

		public virtual bool isKeySelected(System.String iKey)
		{
			System.String[] keys = getSelectedKeys();
			return keys != null && System.Array.IndexOf(keys, iKey) >= 0;
		}

		public virtual bool isRowSelected(int iRow)
		{
			return _selectedRows.contains(new java.lang.Integer(iRow));
		}

		/// <summary>
		/// Asks the model to sort on that column; the table keeps it as its last sort.
		/// </summary>
		public virtual void sort(int iColumn, bool iAscending)
		{
			_lastSort = new Sort(iColumn, iAscending);
			if (_model != null)
				_model.refreshContent();
		}

		public virtual Sort getLastSort()
		{
			return _lastSort;
		}

		public virtual void setToolbar(CATMenuModel iToolbar)
		{
			_toolbar = iToolbar;
		}

		public virtual CATMenuModel getToolbar()
		{
			return _toolbar;
		}

		public virtual CATMenuNotification getToolbarNotification()
		{
			return _toolbarNotification;
		}

		private CATCellSelection cell(int iRow, int iColumn)
		{
			CATKeyTableModel model = getKeyModel();
			return new CATCellSelection(iRow, iColumn, model != null ? model.getKey(iRow) : null);
		}

		/// <summary>
		/// Actions: "select|row", "cell|row|column", "activate|row", "sort|column",
		/// "menu|row|column|command", "toolbar|command".
		/// </summary>
		internal override void postAction(System.String iAction, CATNotificationList oNotifications)
		{
			System.String[] parts = iAction.Split(new char[] { '|' }, 4);
			if (_model == null || parts.Length < 2)
				return;
			if (parts[0].Equals("toolbar"))
			{
				CATMenuNotification toolbar = new CATMenuNotification("Toolbar");
				toolbar.set(_selection, iAction.Substring(8));
				oNotifications.add(this, toolbar);
				return;
			}
			int first = java.lang.Integer.parseInt(parts[1]);
			if (parts[0].Equals("sort"))
			{
				sort(first, _lastSort == null || _lastSort._column != first || !_lastSort._ascending);
				oNotifications.add(this, new CATNotification("Sort"));
				return;
			}
			if (first < 0 || first >= _model.getRowCount())
				return;
			int column = (parts.Length > 2) ? java.lang.Integer.parseInt(parts[2]) : 0;
			_selection = cell(first, column);
			if (parts[0].Equals("select") || parts[0].Equals("activate"))
			{
				if (_selectionMode == 2 && parts[0].Equals("select"))
				{
					if (!_selectedRows.removeElement(new java.lang.Integer(first)))
						_selectedRows.addElement(new java.lang.Integer(first));
				}
				else if (_selectionMode != 0)
					setSelectedRow(new int[] { first });
				oNotifications.add(this, parts[0].Equals("select") ? new CATNotification("Select") : new CATCellActionNotification(_selection));
			}
			else if (parts[0].Equals("cell"))
				oNotifications.add(this, new CATCellActionNotification(_selection));
			else if (parts[0].Equals("menu") && parts.Length > 3)
			{
				CATMenuNotification menu = new CATMenuNotification("Menu");
				menu.set(_selection, parts[3]);
				oNotifications.add(this, menu);
			}
		}

		/// <summary>
		/// The column and direction of the last sort.
		/// </summary>
		public class Sort
		{
			public int _column;
			public bool _ascending;

			public Sort(int iColumn, bool iAscending)
			{
				_column = iColumn;
				_ascending = iAscending;
			}
		}
	}
}
