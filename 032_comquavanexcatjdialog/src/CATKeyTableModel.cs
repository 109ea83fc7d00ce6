using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The content of a table, key by key: getKeys gives the keys of the rows from a first row on,
	/// and each cell is asked by key. A subclass may as well answer a cell by row; the table asks
	/// by row, which turns to the key form unless the row form is overridden.
	/// </summary>
	public class CATKeyTableModel : CATTableModel
	{
		public virtual int getKeyCount()
		{
			return 0;
		}

		public virtual void getKeys(int iFirst, System.String[] oKeys)
		{
		}

		public virtual System.String getKey(int iRow)
		{
			System.String[] keys = new System.String[1];
			getKeys(iRow, keys);
			return keys[0];
		}

		public virtual System.String getCell(System.String iKey, int iColumn)
		{
			return "";
		}

		public virtual int getType(System.String iKey, int iColumn)
		{
			return 0;
		}

		public virtual System.String getImage(System.String iKey, int iColumn)
		{
			return null;
		}

		public virtual System.String getLink(System.String iKey, int iColumn)
		{
			return null;
		}

		public virtual bool getState(System.String iKey, int iColumn)
		{
			return false;
		}

		public virtual void setState(System.String iKey, int iColumn, bool iValue)
		{
		}

		public virtual bool getEnable(System.String iKey, int iColumn)
		{
			return true;
		}

		public virtual void setEnable(System.String iKey, int iColumn, bool iEnable)
		{
		}

		public virtual CATMenuModel getContextualMenu(System.String iKey, int iColumn)
		{
			return null;
		}

		public virtual bool isALiveName(System.String iKey, int iColumn)
		{
			return false;
		}

		public virtual int getRenderType(System.String iKey, int iColumn)
		{
			return 0;
		}

		public override int getRowCount()
		{
			return getKeyCount();
		}

		public override System.String getCell(int iRow, int iColumn)
		{
			return getCell(getKey(iRow), iColumn);
		}

		public override int getType(int iRow, int iColumn)
		{
			return getType(getKey(iRow), iColumn);
		}

		public override System.String getImage(int iRow, int iColumn)
		{
			return getImage(getKey(iRow), iColumn);
		}

		public override System.String getLink(int iRow, int iColumn)
		{
			return getLink(getKey(iRow), iColumn);
		}

		public override bool getCheck(int iRow, int iColumn)
		{
			return getState(getKey(iRow), iColumn);
		}

		public override void setCheck(int iRow, int iColumn, bool iValue)
		{
			setState(getKey(iRow), iColumn, iValue);
		}

		public override bool getEnable(int iRow, int iColumn)
		{
			return getEnable(getKey(iRow), iColumn);
		}

		public override void setEnable(int iRow, int iColumn, bool iEnable)
		{
			setEnable(getKey(iRow), iColumn, iEnable);
		}

		public override CATMenuModel getContextualMenu(int iRow, int iColumn)
		{
			return getContextualMenu(getKey(iRow), iColumn);
		}

		public override bool isALiveName(int iRow, int iColumn)
		{
			return isALiveName(getKey(iRow), iColumn);
		}

		public override int getRenderType(int iRow, int iColumn)
		{
			return getRenderType(getKey(iRow), iColumn);
		}
	}
}
