using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A tree model with a contextual menu on its nodes.
	/// </summary>
	[JavaInterface]
	public interface CATTreeModelCtxMenuEx
	{
		CATMenuModel getContextualMenu(System.Object iNode);
	}
}
