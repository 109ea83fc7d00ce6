using System;
using java.lang;
using java.util;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBJdialog;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNUIBaseTree
{
	/// <summary>
	/// <b>Role</b> :<br> 
	///       2 steps : <br>
	///                    - Create a tree model on an existing model : the parameter is the root of your 
	///                      tree. The root don't hasChildren() will return false. <br>
	///                    - Use this object in the constructor of a CATTreeDialog.<br>
	/// <b>Warning</b> :<br>
	///                 This TreeModel mustn't be memorize. Two trees with the same model are
	///                 not allow.<br><br>
	/// </summary>
	public class LORDELORBaseTreeModel : CATTreeModelBase, CATTreeModel, CATTreeModelCtxMenuEx
	{
		public LORDELORBaseTreeModel(CATSession iSession)
		{
			_session = iSession;
			// The root is a walker object owned by the model; comparisons against it use reference
			// identity.
			_root = new BaseRootTreeWalker(iSession);
			
			CATHookup lHookUp = CATHookup.getHookup(iSession);
			// Registers for tree notifications on the session so onHookup can refresh this tree
			// when nodes change.
			lHookUp.addCallback(new LORDELORTreeNotification(), this, "onHookup", null);
		} 

		/// <summary>
		/// Default Constructor needed!!
		/// (Acually because of the clone we defines this constructor)
		/// </summary>
		public LORDELORBaseTreeModel()
		{}

		public virtual void setSession(CATSession iSession)
		{
			_session = iSession;
		}

		public virtual void onHookup(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			// Force the refresh of the current trees !!!
			LORDELORTreeNotification lNotification = (LORDELORTreeNotification)iNotification;

			int lAction = lNotification.getAction();
			PortalUID[] lNodeIds = lNotification.getNodeIds();

			switch (lAction)
			{
				// Action 1 reloads every expanded occurrence of each UID: its cached descendants
				// are removed from the table first, then it is expanded again one level and the
				// whole tree is refreshed.
				case 1: 
				{
					for(int i=0;i<lNodeIds.Length;i++)
					{
						string lUIDString=lNodeIds[i].ToString();
						Vector lExpandedNodeVector = (Vector)_expandedNodeTable.@get(lUIDString);

						// Search the the tree node that match this UID
						if(lExpandedNodeVector!=null)
						{
							Enumeration elems = lExpandedNodeVector.elements();
							while(elems.hasMoreElements())
							{
								LORDELORTreeNodeIF lTreeNode = (LORDELORTreeNodeIF)elems.nextElement();

								// Clean the tree for eventually deleted node
								removeAllChildrenFromNodeList(lTreeNode);

								LORDELORTreeWalkerIF lTreeWalker = lTreeNode.getTreeWalker();
								lTreeWalker.expand(_session,lTreeWalker.getContext(),lTreeNode.getId(),1);
							}
						}
					}
				
					refreshContent();
					break;
				}
				
				// Action 2 only redraws the expanded occurrences of each UID without asking the
				// walker to expand again.
				case 2: 
				{
						for(int i=0;i<lNodeIds.Length;i++)
						{
							string lUIDString=lNodeIds[i].ToString();
							Vector lExpandedNodeVector = (Vector)_expandedNodeTable.@get(lUIDString);

							// Search the the tree node that match this UID
							if(lExpandedNodeVector!=null)
							{
								Enumeration elems = lExpandedNodeVector.elements();
								while(elems.hasMoreElements())
								{
									LORDELORTreeNodeIF lTreeNode = (LORDELORTreeNodeIF)elems.nextElement();
									refreshNode(lTreeNode);
								}
							}
						}
					break;
				}
			default:
				break;
			}
		}

		private void removeNodeFromNodeList(LORDELORTreeNodeIF curNode)
		{
			// Only the entry for this exact node object is removed; other occurrences of the same
			// UID stay expanded.
			Vector lExpandedNodeVector = (Vector)_expandedNodeTable.@get(curNode.getId().ToString());

			// Search the the tree node that match iUID
			if(lExpandedNodeVector!=null)
			{
				for(Enumeration e = lExpandedNodeVector.elements() ; e.hasMoreElements() ;) 
				{
					LORDELORTreeNodeIF tempNode=(LORDELORTreeNodeIF)e.nextElement();
					if (tempNode == curNode)
					{
						// Clean the tree for eventually deleted node
						removeAllChildrenFromNodeList(curNode);
						
						// Removing inside the enumeration is safe only because the loop breaks
						// right after.
						lExpandedNodeVector.removeElement(curNode);

						break;
					}
				}
			}
		}

		// Remove the child of the current node from the tree model
		private void removeAllChildrenFromNodeList(LORDELORTreeNodeIF curNode)
		{
			if(curNode.hasChildren())
			{
				for (Enumeration e = curNode.getChildren(); e.hasMoreElements(); )
				{
					LORDELORTreeNodeIF tempNode = (LORDELORTreeNodeIF)e.nextElement();

					// Recursively remove it's children
					removeAllChildrenFromNodeList(tempNode);

					// Remove itself
					string lUIDString = tempNode.getId().ToString();
					Vector lExpandedNodeVector = (Vector)_expandedNodeTable.@get(lUIDString);

					if(lExpandedNodeVector!=null)
					{
						if(lExpandedNodeVector.contains(tempNode))
							lExpandedNodeVector.removeElement(tempNode);

						if(lExpandedNodeVector.isEmpty())
							_expandedNodeTable.@remove(lUIDString);
					}
				}
			}
		}

		/*
		 * return the children of iNode
		 */
		public override Enumeration getChildren(System.Object iNode)
		{
			Enumeration lResult = null;
			if (iNode != _root)
			{
				LORDELORTreeNodeIF lTreeNode = (LORDELORTreeNodeIF)iNode;
				PortalUID uid = lTreeNode.getId();

				_trace.traceText("getChildren() on nodeId=" + uid.ToString());

				//We get an node, so we expand it
				string lUidString = uid.ToString();
				Vector lExpandedNodeVector = (Vector)_expandedNodeTable.@get(lUidString);

				if(lExpandedNodeVector==null)
				{
					lExpandedNodeVector = new Vector();
					_expandedNodeTable.put(lUidString,lExpandedNodeVector);
				}

				// The walker is asked to expand only the first time this exact node object is
				// listed, so repeated calls reuse the loaded children; the same UID shown at two
				// places in the tree gets two entries, one per node object.
				if (!lExpandedNodeVector.contains(iNode))
				{
					LORDELORTreeWalkerIF lTreeWalker = lTreeNode.getTreeWalker();
					lTreeWalker.expand(_session,lTreeWalker.getContext(),uid,1);
					lExpandedNodeVector.addElement(iNode);
				}

				_trace.traceText("node.getChildren()=" + lTreeNode.getChildren());
				lResult = lTreeNode.getChildren();
			}
			else
			{
				// The old children must be read before the root walker expands again, otherwise
				// there is nothing left to compare with to find the nodes that vanished.
				Enumeration lOldElems = _root.getChildren();

				// Update the root !!
				_root.getTreeWalker().expand(_session, null, null, 0 );
				lResult = _root.getChildren();

				// Because the enumeration interface let us enumerate a single time,
				// we have to create another vector with this enumeration
				Vector lElems = new Vector();
				while(lResult.hasMoreElements())
				{
					lElems.addElement(lResult.nextElement());
				}

				// We need a new enumeration
				lResult = lElems.elements();
	
				// Remove the nodes that are not anymore in the tree
				while(lOldElems.hasMoreElements())
				{
					System.Object lTreeNode = lOldElems.nextElement();
					if(!lElems.contains(lTreeNode))
					{	
						// Clean the tree for eventually deleted node
						removeNodeFromNodeList((LORDELORTreeNodeIF)lTreeNode);
					}
				}
			}

			return lResult;
		}

		/*
		 * return the fatherNode of iNode else null
		 */
		public override System.Object getFather(System.Object iNode)
		{
			_trace.traceText("getFather() iNode="+ iNode);
			if (iNode == null)
				return null;

			LORDELORTreeNodeIF lTreeNode =  (LORDELORTreeNodeIF)iNode;
			LORDELORTreeNodeIF lParentNode =  lTreeNode.getParent();

			// A node without a parent is a direct child of the root, so the root object is
			// returned instead of null.
			if (lParentNode == null)
				return _root;
			
			_trace.traceText("node.getParent()=" + lTreeNode.getParent() + " ID=" + lTreeNode.getParent().getId());
			return (lTreeNode.getParent());
		}

		/*
		 * return the icon of iNode
		 */
		public override string getIcon(System.Object iNode)
		{
			if (iNode == null)
				return "";

			LORDELORTreeNodeIF lTreeNode = (LORDELORTreeNodeIF)iNode;
			return (lTreeNode.getIcon());
		}

		/*
		 * return the label of iNode
		 */
		public override string getLabel(System.Object iNode)
		{
			if (iNode == null)
				return "";

			LORDELORTreeNodeIF lTreeNode = (LORDELORTreeNodeIF)iNode;
			return (lTreeNode.getLabel());
		}

		public override System.Object getRoot()
		{
			return _root;
		}

		private bool isExpandedInstance( LORDELORTreeNodeIF iNode)
		{
			Vector lExpandedNodeVector = (Vector)_expandedNodeTable.@get(iNode.getId().ToString());

			if(lExpandedNodeVector==null)
				return false;
			else
				return(lExpandedNodeVector.contains(iNode));
		}

		/*
		 * return true if iNode has children.
		 * if hasChildren returns true then getChildren
		 *  must returns at least one element
		 */
		public override bool hasChildren(System.Object iNode)
		{
			bool value =false;

			if (iNode == null)
				return false;

			LORDELORTreeNodeIF lTreeNode = (LORDELORTreeNodeIF)iNode;

			// A node that reports children but is already expanded shows an expander only if the
			// expansion produced any, so an empty expansion loses its expander while an unexpanded
			// node still offers one.
			if (lTreeNode.hasChildren() && ( !isExpandedInstance(lTreeNode) || lTreeNode.getChildren().hasMoreElements()))
			{
				value = true;
			}
			return value;
		}		

		// Methods to manage the contextual menu of the tree
		public override CATMenuModel getContextualMenu(System.Object iNode)
		{
			// No menu is offered for nodes without a UID, since the menu model is addressed by
			// UID.
			if((iNode!=null) && (((LORDELORTreeNodeIF)iNode).getId()!=null))
			{
				_trace.traceText("getContextualMenu on "+((LORDELORTreeNodeIF)iNode).getId().ToString());
				// One menu model is shared by all nodes and retargeted on each call, so the
				// returned model is valid only for the node last asked about.
				_menuModel.setObjectUID(((LORDELORTreeNodeIF)iNode).getId());
				return(_menuModel);
			}
			return(null);
		}

		// SetContextualMenuModel before call the LORDELORBaseTreeDialog constructor
		public virtual void setContextualMenuModel(ActionMenuModel menuModel)
		{
			_menuModel=menuModel;
		}

		public new System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object obj = base.MemberwiseClone();

			return(obj);
		}

		public override string ToString()
		{
			return(com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
		}

		private const string COMPONENT_NAME = "LORDELORBaseTreeModel";
		private static CATIMonitor _trace = CATMonitorManager.getMonitor("LORDELORBaseTreeModel");

		public ActionMenuModel _menuModel = null;
		/// <summary>
		/// Maps a UID string to a vector of the node objects with that UID that have been expanded.
		/// </summary>
		public Hashtable _expandedNodeTable = new Hashtable();

		// session
		public CATSession _session = null;

		private LORDELORTreeNodeIF _root = null;
	}
}
