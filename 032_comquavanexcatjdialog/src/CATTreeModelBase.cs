using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The base of object tree models; the tree reads the model at each page it shows.
	/// </summary>
	public class CATTreeModelBase : CATCallbackSource
	{
		public virtual System.Object getRoot()
		{
			return null;
		}

		public virtual java.util.Enumeration getChildren(System.Object iNode)
		{
			return new java.util.Vector().elements();
		}

		public virtual System.Object getFather(System.Object iNode)
		{
			return null;
		}

		public virtual bool hasChildren(System.Object iNode)
		{
			return false;
		}

		public virtual System.String getLabel(System.Object iNode)
		{
			return "" + iNode;
		}

		public virtual System.String getIcon(System.Object iNode)
		{
			return null;
		}

		public virtual CATMenuModel getContextualMenu(System.Object iNode)
		{
			return null;
		}

		public virtual void refreshContent()
		{
			// The tree reads its model again at each page: there is nothing kept to drop.
		}

		public virtual void refreshNode(System.Object iNode)
		{
			// The tree reads its model again at each page: there is nothing kept to drop.
		}
	}
}
