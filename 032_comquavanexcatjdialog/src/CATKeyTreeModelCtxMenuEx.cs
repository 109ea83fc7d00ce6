using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A key tree model with a contextual menu on its nodes.
	/// </summary>
	[JavaInterface]
	public interface CATKeyTreeModelCtxMenuEx
	{
		CATMenuModel getContextualMenu(System.String iKey);
	}
}
