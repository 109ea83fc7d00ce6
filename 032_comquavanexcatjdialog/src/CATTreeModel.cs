using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A tree of objects: its root, each node's children, father, label and icon.
	/// </summary>
	[JavaInterface]
	public interface CATTreeModel
	{
		System.Object getRoot();
		java.util.Enumeration getChildren(System.Object iNode);
		System.Object getFather(System.Object iNode);
		bool hasChildren(System.Object iNode);
		System.String getLabel(System.Object iNode);
		System.String getIcon(System.Object iNode);
	}
}
