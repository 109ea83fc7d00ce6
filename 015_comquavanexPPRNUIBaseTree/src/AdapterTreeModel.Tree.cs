using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;
using java.util;

namespace com.quavanex.PPRNUIBaseTree
{
	public partial class AdapterTreeModel
	{
		/// <summary>
		/// Sets the model on its adapter: the graph walker is the adapter's registered tree walker,
		/// the root is the favorites folder of the roots.
		/// </summary>
		private void init(CATSession iSession, object iData)
		{
			graphWalker = (GraphWalkerIF) java.lang.Class.forName(WSRegisterManager.getRegisterManager(iSession).getTreeWalkerForAdapter(iSession, _adapterInput)).newInstance();
			_rootNode = getWorspaceRootID(iSession);
		}

		/// <summary>
		/// A node as its tree node shows it (TreeWSNode: its Nickname, the icon of its type, children
		/// for a folder or a root); the root's children are the roots, another node's those its
		/// walker finds.
		/// </summary>
		public override CATTreeNodeInfo getNodeInfo(string iKey, bool iGetChildren)
		{
			PortalUID key = PortalUIDServices.convertToUID(iKey);
			if (key == null)
				return null;
			CATSession session = _dialog.getSession();
			bool root = _rootNode != null && key.toStringWithoutParameters().Equals(_rootNode.toStringWithoutParameters());
			GraphNodeIF node = new TreeWSNode(session, key);
			CATTreeNodeInfo info = new CATTreeNodeInfo(root || node.hasChildren(), node.getLabel(), node.getIcon());
			if (iGetChildren)
			{
				Vector children = root ? getRootURIs(session) : needChildren(session, key);
				string[] keys = new string[(children != null) ? children.size() : 0];
				for (int i = 0; i < keys.Length; i++)
					keys[i] = children.elementAt(i).ToString();
				info.setChildrenKeys(keys);
			}
			return info;
		}
	}
}
