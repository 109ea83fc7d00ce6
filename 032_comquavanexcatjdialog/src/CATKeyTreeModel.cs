using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A tree of keys: the root key, and each key's label, icon and children.
	/// </summary>
	[JavaInterface]
	public interface CATKeyTreeModel
	{
		System.String getRootKey();
		CATTreeNodeInfo getNodeInfo(System.String iKey, bool iGetChildren);
	}
}
