using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A table model with a contextual menu on its cells.
	/// </summary>
	[JavaInterface]
	public interface CATTableModelCtxMenuEx
	{
		CATMenuModel getContextualMenu(int iRow, int iColumn);
	}
}
