using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A tree over a key model (CATKeyTreeModel) or an object model (CATTreeModel). Its nodes are
	/// known by key; an object model's nodes get keys as the tree shows them. Expanding a node
	/// sends a CATTreeExpandNotification, clicking one selects it and sends Select, a menu command
	/// sends a CATMenuNotification (Menu) whose context is the node's key (or object).
	/// </summary>
	public class CATTree : CATDialog
	{
		private CATKeyTreeModel _keyModel;
		private CATTreeModel _model;
		private java.util.Vector _expanded = new java.util.Vector();
		private java.util.Vector _selected = new java.util.Vector();
		private bool _displayRoot = true;
		private java.util.Hashtable _nodes = new java.util.Hashtable();
		private java.util.Hashtable _keys = new java.util.Hashtable();

		public CATTree()
		{
		}

		public CATTree(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		public virtual void setKeyModel(CATKeyTreeModel iModel)
		{
			_keyModel = iModel;
			_model = null;
			_expanded.removeAllElements();
			_selected.removeAllElements();
		}

		public virtual CATKeyTreeModel getKeyModel()
		{
			return _keyModel;
		}

		public virtual void setModel(CATTreeModel iModel)
		{
			_model = iModel;
			_keyModel = null;
			_nodes.clear();
			_keys.clear();
			_expanded.removeAllElements();
			_selected.removeAllElements();
		}

		public virtual CATTreeModel getModel()
		{
			return _model;
		}

		public virtual void setDisplayRoot(bool iDisplay)
		{
			_displayRoot = iDisplay;
		}

		public virtual bool getDisplayRoot()
		{
			return _displayRoot;
		}

		public virtual void expandKey(System.String iKey)
		{
			if (iKey != null && !_expanded.contains(iKey))
				_expanded.addElement(iKey);
		}

		public virtual bool isExpanded(System.String iKey)
		{
			return _expanded.contains(iKey);
		}

		public virtual void selectKey(System.String iKey)
		{
			_selected.removeAllElements();
			if (iKey != null)
				_selected.addElement(iKey);
		}

		public virtual void unselectAll()
		{
			_selected.removeAllElements();
		}

		public virtual System.String getSelectedKey()
		{
			return _selected.isEmpty() ? null : (System.String) _selected.firstElement();
		}

		public virtual System.String[] getSelectedKeys()
		{
			System.String[] keys = new System.String[_selected.size()];
			_selected.copyInto(keys);
			return keys;
		}

		public virtual void setSelectedKeys(System.String[] iKeys)
		{
			_selected.removeAllElements();
			if (iKeys != null)
				for (int i = 0; i < iKeys.Length; i++)
					_selected.addElement(iKeys[i]);
		}

		/// <summary>
		/// The key of the root: the key model's root key, or the key of the object model's root.
		/// </summary>
		public virtual System.String getRootKey()
		{
			if (_keyModel != null)
				return _keyModel.getRootKey();
			return (_model != null) ? keyOf(_model.getRoot()) : null;
		}

		/// <summary>
		/// The node of that key: its label, icon, and the keys of its children when asked.
		/// </summary>
		public virtual CATTreeNodeInfo getNodeInfo(System.String iKey, bool iGetChildren)
		{
			if (_keyModel != null)
				return _keyModel.getNodeInfo(iKey, iGetChildren);
			System.Object node = _nodes.get(iKey);
			CATTreeNodeInfo info = new CATTreeNodeInfo(_model.hasChildren(node), _model.getLabel(node), _model.getIcon(node));
			if (iGetChildren)
			{
				java.util.Vector keys = new java.util.Vector();
				for (java.util.Enumeration e = _model.getChildren(node); e != null && e.hasMoreElements(); )
					keys.addElement(keyOf(e.nextElement()));
				System.String[] children = new System.String[keys.size()];
				keys.copyInto(children);
				info.setChildrenKeys(children);
			}
			return info;
		}

		/// <summary>
		/// The contextual menu of a node, when the model has one.
		/// </summary>
		public virtual CATMenuModel getContextualMenu(System.String iKey)
		{
			if (_keyModel is CATKeyTreeModelCtxMenuEx)
				return ((CATKeyTreeModelCtxMenuEx) _keyModel).getContextualMenu(iKey);
			if (_model is CATTreeModelCtxMenuEx)
				return ((CATTreeModelCtxMenuEx) _model).getContextualMenu(_nodes.get(iKey));
			return null;
		}

		/// <summary>
		/// The context a menu command carries: the key, or the object model's node.
		/// </summary>
		public virtual System.Object getContext(System.String iKey)
		{
			return (_keyModel != null) ? iKey : _nodes.get(iKey);
		}

		private System.String keyOf(System.Object iNode)
		{
			if (iNode == null)
				return null;
			System.String key = (System.String) _keys.get(iNode);
			if (key == null)
			{
				key = "n" + _keys.size();
				_keys.put(iNode, key);
				_nodes.put(key, iNode);
			}
			return key;
		}

		/// <summary>
		/// Actions: "expand|key", "collapse|key", "select|key", "activate|key", "menu|key|command".
		/// </summary>
		internal override void postAction(System.String iAction, CATNotificationList oNotifications)
		{
			System.String[] parts = iAction.Split(new char[] { '|' }, 3);
			if (parts.Length < 2)
				return;
			System.String key = parts[1];
			if (parts[0].Equals("expand"))
			{
				expandKey(key);
				oNotifications.add(this, new CATTreeExpandNotification(key));
			}
			else if (parts[0].Equals("collapse"))
				_expanded.removeElement(key);
			else if (parts[0].Equals("select") || parts[0].Equals("activate"))
			{
				selectKey(key);
				oNotifications.add(this, new CATNotification(parts[0].Equals("select") ? "Select" : "Activate"));
			}
			else if (parts[0].Equals("menu") && parts.Length > 2)
			{
				selectKey(key);
				CATMenuNotification menu = new CATMenuNotification("Menu");
				menu.set(getContext(key), parts[2]);
				oNotifications.add(this, menu);
			}
		}
	}
}
