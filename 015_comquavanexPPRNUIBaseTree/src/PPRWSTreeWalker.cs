/*
 * Supplies the children of portal nodes to a tree view by asking the PPRWS engine to expand a node
 * one level and wrapping each returned row as a TreeWSNode. getRoot seeds the tree with a single
 * TreeWSNode that holds this walker, so nodes below it can reach the walker. The two expand
 * methods differ only in their result: one returns an Enumeration built from a hashtable, the
 * other an array in result order. Both read the UID and Name columns by index and give each child
 * UID a Nickname parameter when it has none, while the count methods return 0.
 */
using System;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.controler.interfaces.type;
using com.quavanex.PPRNBregistry.controler;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.icon;

namespace com.quavanex.PPRNUIBaseTree
{
	public class PPRWSTreeWalker : LORDELORTreeWalkerIF, GraphWalkerIF
	{
		public static CATTrace _trace = new CATTrace("PPRWS_TreeWalker");

		public Hashtable _nodeList;
		public LORDELORRootContextIF _context;
		/// <summary>
		/// _root and _rootID are set by getRoot and hold the last root it built.
		/// </summary>
		public GraphNodeIF _root=null;
		public PortalUID _rootID;

		public PPRWSTreeWalker()
		{
			_nodeList = new Hashtable();
			_context = null;
			_root = null;
			_rootID = null;
		}
		public virtual void setContext(LORDELORRootContextIF context) 
		{
			_context = context;
		}

		public virtual LORDELORRootContextIF getContext() 
		{
			return _context;
		}

		///
		/// @design
		///
		 [Obsolete()]
		public virtual Enumeration getRoot(CATSession session, PortalUID rootUID, PortalUID parent) 
		{
			_rootID=rootUID;
			String nickName=(String)_rootID.extractParameters().get("Nickname");
			if (nickName==null)
				nickName=rootUID.getID();
			
			Vector tabOut = new Vector();
			// The root is the only node here built with this walker, and child nodes reach it by
			// calling getTreeWalker up through their parents.
			_root = new TreeWSNode(session,rootUID, null,this);
			tabOut.addElement(_root);
			
			return tabOut.elements();
		}
		
		public virtual int expandCount(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels) 
		{
			return 0;
		}
		
		public virtual int expandCount(CATSession session, PortalUID startNodeId, int numberOflevels) 
		{
			return 0;
		}
		 
		///
		/// @design
		///
		[Obsolete()]
		public virtual Enumeration expand(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels) 
		{
			_trace.println("PPRWS TREE WALKER EXPAND on "+startNodeId.ToString());
			try
			{
				// The session argument is not passed on: the engine is queried with the current
				// session, the "ALL" argument and a depth of one level.
				WSDatasResultSet docDatas=LORDELOREngineControler.getPPRWSEngine().expandObject(CATSession.getCurrentSession(), startNodeId, "ALL", null,1, 1); // Only one Level
				WSResultSet rs=docDatas.getResultSet();
				WSMetaData md=docDatas.getMetaData();
			
				// getColumnIndex gives -1 for a missing column, so no UID column yields an empty
				// result and no Name column gives the label None.
				int idxUID = md.getColumnIndex("UID");
				int idxName = md.getColumnIndex("Name");
				System.Console.Out.WriteLine(">>>>>>>>TreeWSNode Federation UID="+idxUID);
				Hashtable sortedRes=new Hashtable(); 
				if (idxUID!=-1)
				{
					while (rs.next())
					{
						String uidAsString=rs.getStringValue(idxUID);
						
						PortalUID child=PortalUIDServices.convertToUID(uidAsString);
						String nickName=null;
						Hashtable parameters=child.extractParameters();
						if ((parameters==null) || (parameters.get("Nickname")==null))
						{
							if (idxName!=-1)
								nickName = rs.getStringValue(idxName);
							else
								nickName = "None";
							child.addParameter("Nickname",nickName);
						}
						// Keying by the UID without parameters collapses rows for the same object
						// into one node, the later row winning, and the order returned is the
						// hashtable's, not the engine's.
						sortedRes.put(child.toStringWithoutParameters(), new TreeWSNode(session, child, null));
					}
				}
				return sortedRes.elements();
			}
			catch(CATPPRCtrlError)
			{
				return null;
			}
		}

		public virtual GraphNodeIF[] expand(CATSession session, PortalUID startNodeId, int numberOflevels) 
		{
			_trace.println("PPRWS TREE WALKER EXPAND on "+startNodeId.ToString());
			GraphNodeIF[] childrenTab = null;
			try
			{
				WSDatasResultSet docDatas=LORDELOREngineControler.getPPRWSEngine().expandObject(CATSession.getCurrentSession(), startNodeId, "ALL", null,1, 1); // Only one Level
				WSResultSet rs=docDatas.getResultSet();
				WSMetaData md=docDatas.getMetaData();
			
				int idxUID = md.getColumnIndex("UID");
				int idxName = md.getColumnIndex("Name");
				System.Console.Out.WriteLine(">>>>>>>>TreeWSNode Federation UID="+idxUID);
				Vector children=new Vector(); 
				if (idxUID!=-1)
				{
					while (rs.next())
					{
						String uidAsString=rs.getStringValue(idxUID);
						
						PortalUID child=PortalUIDServices.convertToUID(uidAsString);
						String nickName=null;
						Hashtable parameters=child.extractParameters();
						if ( (parameters==null) || (parameters.get("Nickname")==null) )
						{
							if (idxName!=-1)
								nickName = rs.getStringValue(idxName);
							else
								nickName = "None";
							child.addParameter("Nickname",nickName);
						}
						children.addElement(new TreeWSNode(session, child, null));
					}				
				}
				// Copying the vector keeps the engine's row order, and a result with no UID column
				// gives a zero-length array.
				childrenTab = new GraphNodeIF[children.size()];
				children.copyInto(childrenTab);
				return childrenTab;
			}
			catch(CATPPRCtrlError)
			{
				return null;
			}
		}
	}
}
