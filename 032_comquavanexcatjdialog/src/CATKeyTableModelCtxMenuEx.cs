using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A key table model with a contextual menu on its cells.
	/// </summary>
	[JavaInterface]
	public interface CATKeyTableModelCtxMenuEx
	{
		CATMenuModel getContextualMenu(System.String iKey, int iColumn);
	}
}
