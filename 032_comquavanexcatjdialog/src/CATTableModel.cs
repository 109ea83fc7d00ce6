using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The content of a table, row by row. The table starts the model with the session before it
	/// first shows it, and again after refreshContent.
	/// </summary>
	public class CATTableModel
	{
		internal bool _started;
		internal bool _refresh;

		public virtual int getRowCount()
		{
			return 0;
		}

		public virtual int getColumnCount()
		{
			return 0;
		}

		public virtual System.String getColumnTitle(int iColumn)
		{
			return "";
		}

		public virtual System.String getCell(int iRow, int iColumn)
		{
			return "";
		}

		/// <summary>
		/// 0 text, 1 text with its image, 2 check box.
		/// </summary>
		public virtual int getType(int iRow, int iColumn)
		{
			return 0;
		}

		public virtual System.String getImage(int iRow, int iColumn)
		{
			return null;
		}

		public virtual System.String getLink(int iRow, int iColumn)
		{
			return null;
		}

		public virtual bool getCheck(int iRow, int iColumn)
		{
			return false;
		}

		public virtual void setCheck(int iRow, int iColumn, bool iValue)
		{
		}

		public virtual bool getEnable(int iRow, int iColumn)
		{
			return true;
		}

		public virtual void setEnable(int iRow, int iColumn, bool iEnable)
		{
		}

		public virtual bool isColumnSortable(int iColumn)
		{
			return false;
		}

		public virtual CATMenuModel getContextualMenu(int iRow, int iColumn)
		{
			return null;
		}

		public virtual bool isALiveName(int iRow, int iColumn)
		{
			return false;
		}

		public virtual int getRenderType(int iRow, int iColumn)
		{
			return 0;
		}

		public virtual void start(CATSession iSession)
		{
		}

		public virtual void stop(CATSession iSession)
		{
		}

		/// <summary>
		/// The content changed: the table reads it again (stop, then start) before it next shows it.
		/// </summary>
		public virtual void refreshContent()
		{
			_refresh = true;
		}

		internal void ensureStarted(CATSession iSession)
		{
			if (_started && !_refresh)
				return;
			if (_started)
				stop(iSession);
			_refresh = false;
			_started = true;
			start(iSession);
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
