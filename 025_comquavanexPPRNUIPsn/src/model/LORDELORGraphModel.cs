using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.icon;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNUIPsn.widget;

namespace com.quavanex.PPRNUIPsn.model
{
	/// <summary>
	/// The graph of the objects of the navigator's adapters, as each adapter's registered walker
	/// (its TreeWalker, a GraphWalkerIF) gives them: the roots, then the children of a node, each
	/// reached by the link from its father (the link is known by its father's identifier). Its
	/// contextual menus hold the registry's actions on the node chosen (ActionMenuModel).
	/// As the controller of the dialog LORDELORGraphViewer it shows in the graph viewer _Graph
	/// the graph of the objects its document names (their identifiers, separated by ";"), their
	/// adapters started in the session.
	/// </summary>
	public class LORDELORGraphModel : CATGraphModelBase, CATGraphModelLinkKey, CATGraphContextualMenu
	{
		public CATGraphViewer _Graph;
		private ActionMenuModel _menuModel;
		private LORDELORGraphNodeIF[] _roots;
		private java.util.Hashtable _nodes = new java.util.Hashtable();

		public LORDELORGraphModel()
		{
		}

		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATSession session = iDialog.getSession();
			java.util.Vector roots = new java.util.Vector();
			System.String[] uids = (iData != null) ? ((System.String) iData).Split(';') : new System.String[0];
			for (int i = 0; i < uids.Length; i++)
				if (PortalUID.isUIDFormat(uids[i].Trim()))
					roots.addElement(PortalUID.getPortalUID(uids[i].Trim()));
			PortalUID[] rootsID = new PortalUID[roots.size()];
			roots.copyInto(rootsID);
			for (int i = 0; i < rootsID.Length; i++)
				AdapterServices.startAdapter(session, rootsID[i].getAdapter());
			setRoots(session, rootsID);
			setContextualMenuModel(new ActionMenuModel(_Graph, null));
			_Graph.setGraphModel(this);
		}

		/// <summary>
		/// The roots of the graph, by their identifiers (a Nickname parameter gives the label),
		/// with children when their adapter has a walker; none: the graph is empty.
		/// </summary>
		public virtual void setRoots(CATSession iSession, PortalUID[] iRootsID)
		{
			_nodes.clear();
			_roots = null;
			if (iRootsID != null && iRootsID.Length > 0)
			{
				_roots = new LORDELORGraphNodeIF[iRootsID.Length];
				for (int i = 0; i < iRootsID.Length; i++)
				{
					System.String label = iRootsID[i].getParameter("Nickname");
					bool walked = WSRegisterManager.getRegisterManager(iSession).getTreeWalkerForAdapter(iSession, iRootsID[i].getAdapter()) != null;
					_roots[i] = keep(new Node(iRootsID[i], (label != null) ? label : iRootsID[i].getID(), IconsServices.getIconName(iSession, iRootsID[i].getType()), iRootsID[i].getType(), walked, null));
				}
			}
			refreshContent();
		}

		public virtual void setContextualMenuModel(ActionMenuModel iMenuModel)
		{
			_menuModel = iMenuModel;
		}

		private LORDELORGraphNodeIF keep(LORDELORGraphNodeIF iNode)
		{
			_nodes.put(iNode.getUID().ToString(), iNode);
			return iNode;
		}

		public virtual LORDELORGraphNodeIF getRoot()
		{
			return (_roots != null) ? _roots[0] : null;
		}

		public virtual bool isMultiRootSupported()
		{
			return true;
		}

		public virtual LORDELORGraphNodeIF getNode(CATSession session, PortalUID puid)
		{
			return (puid != null) ? (LORDELORGraphNodeIF) _nodes.get(puid.ToString()) : null;
		}

		public virtual LORDELORGraphNodeIF[] getRoots()
		{
			return _roots;
		}

		/// <summary>
		/// The roots added after the first ones: none, the roots are set all at once.
		/// </summary>
		public virtual LORDELORGraphNodeIF[] getAddedRoots()
		{
			return new LORDELORGraphNodeIF[0];
		}

		/// <summary>
		/// The children of the node as its adapter's walker finds them, each linked to the node;
		/// null when the walker fails; none for an adapter with no walker.
		/// </summary>
		public virtual LORDELORGraphNodeIF[] getChildren(PortalUID nodeID, PortalUID linkFatherID)
		{
			CATSession session = CATSession.getCurrentSession();
			System.String walkerClass = WSRegisterManager.getRegisterManager(session).getTreeWalkerForAdapter(session, nodeID.getAdapter());
			if (walkerClass == null)
				return new LORDELORGraphNodeIF[0];
			GraphWalkerIF walker = (GraphWalkerIF) java.lang.Class.forName(walkerClass).newInstance();
			GraphNodeIF[] children = walker.expand(session, nodeID, 0);
			if (children == null)
				return null;
			LORDELORGraphNodeIF[] nodes = new LORDELORGraphNodeIF[children.Length];
			for (int i = 0; i < children.Length; i++)
				nodes[i] = keep(new Node(children[i].getId(), children[i].getLabel(), children[i].getIcon(), children[i].getType(), children[i].hasChildren(), nodeID));
			return nodes;
		}

		/// <summary>
		/// The registry's actions on the first element chosen; null with none.
		/// </summary>
		public virtual CATMenuModel getContextualMenu(PortalUID[] selectedElts)
		{
			if (_menuModel == null || selectedElts == null || selectedElts.Length == 0 || selectedElts[0] == null)
				return null;
			_menuModel.setObjectUID(selectedElts[0]);
			return _menuModel;
		}

		/// <summary>
		/// A node of the graph: its object, label, icon, its type as its one property, and the link
		/// it was reached by.
		/// </summary>
		private class Node : LORDELORGraphNodeExtIF
		{
			private PortalUID _uid;
			private System.String _label;
			private System.String _icon;
			private System.String _type;
			private bool _hasChildren;
			private PortalUID _link;

			public Node(PortalUID iUID, System.String iLabel, System.String iIcon, System.String iType, bool iHasChildren, PortalUID iLink)
			{
				_uid = iUID;
				_label = iLabel;
				_icon = iIcon;
				_type = iType;
				_hasChildren = iHasChildren;
				_link = iLink;
			}

			public virtual PortalUID getUID() { return _uid; }
			public virtual System.String getLabel() { return _label; }
			public virtual System.String getIcon() { return _icon; }
			public virtual bool hasChildren() { return _hasChildren; }
			public virtual int getPropertiesSize() { return 1; }
			public virtual System.String getPropertyName(int idx) { return "Type"; }
			public virtual System.String getPropertyValue(int idx) { return _type; }
			public virtual PortalUID getFatherLinkUID() { return _link; }
		}
	}
}
