using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The base of key tree models; the tree reads the model at each page it shows.
	/// </summary>
	public class CATKeyTreeModelBase : CATCallbackSource
	{
		public virtual System.String getRootKey()
		{
			return null;
		}

		public virtual CATTreeNodeInfo getNodeInfo(System.String iKey, bool iGetChildren)
		{
			return null;
		}

		public virtual System.String getFatherKey(System.String iKey)
		{
			return null;
		}

		public virtual CATMenuModel getContextualMenu(System.String iKey)
		{
			return null;
		}

		public virtual void refreshContent()
		{
			// The tree reads its model again at each page: there is nothing kept to drop.
		}

		public virtual void refreshNode(System.String iKey)
		{
			// The tree reads its model again at each page: there is nothing kept to drop.
		}
	}
}
