using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A cell of a table: its row, its column and, for a key model, the key of its row.
	/// </summary>
	public class CATCellSelection
	{
		public int _row;
		public int _column;
		public System.String _key;

		public CATCellSelection(int iRow, int iColumn, System.String iKey)
		{
			_row = iRow;
			_column = iColumn;
			_key = iKey;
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
