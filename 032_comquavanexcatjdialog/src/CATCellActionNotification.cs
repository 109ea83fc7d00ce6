using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Sent by a table when a row is activated or the check box of a cell is clicked; it carries that cell.
	/// </summary>
	public class CATCellActionNotification : CATNotification
	{
		private CATCellSelection _selection;

		public CATCellActionNotification(CATCellSelection iSelection) : base("CellAction")
		{
			_selection = iSelection;
		}

		public virtual CATCellSelection getSelection()
		{
			return _selection;
		}
	}
}
