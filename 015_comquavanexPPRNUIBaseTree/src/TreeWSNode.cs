/*
 * Represents one portal object as a tree node whose label comes from the UID's Nickname parameter
 * and whose icon is looked up from its type. Children are fetched on demand by asking the PPRWS
 * engine for one level below the UID, and each becomes a TreeWSNode with this node as parent. Only
 * a node built with a walker answers getTreeWalker itself, and the others ask their parent, so the
 * chain must end at such a node.
 */
using System;
using com.quavanex.PPRNBbase.icon;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.controler.interfaces.type;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBJdialog;
using java.util;
using System.Runtime.CompilerServices;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNUIBaseTree
{
	public class TreeWSNode : GraphNodeIF, LORDELORTreeNodeIF
	{
        public PortalUID _uid;
        public String _name;
        public Vector children;
        public LORDELORTreeNodeIF _parent;
		public String _icon;
        public LORDELORTreeWalkerIF _baseTW;
		static UIProperties _icons =null;
			
		public TreeWSNode(CATSession session, PortalUID uid) : this(session, uid, null) {
		}
	
		/// <summary>
		/// Chains with a null parent and then stores the walker, which is how the root made by
		/// PPRWSTreeWalker.getRoot gets it.
		/// </summary>
		public TreeWSNode(CATSession session, PortalUID uid, LORDELORTreeNodeIF parent,LORDELORTreeWalkerIF baseTW) : this(session, uid, null) {
			_baseTW=baseTW;
		}
		 
		public TreeWSNode(CATSession session, PortalUID uid, LORDELORTreeNodeIF parent) {
			_uid = null;
			_name = null;
			children = null;
			_parent = null;
			_icon = null;
            _baseTW=null;
			_uid = uid;
			_icon=IconsServices.getIconName(session,_uid.getType());
			
			Hashtable parameters = uid.extractParameters();
			// A UID without a Nickname parameter is labelled No Nickname.
			_name = (String)parameters.get("Nickname");
			if (_name==null)
				_name="No Nickname";
			_parent = parent;
		}
		
		
		public virtual LORDELORTreeWalkerIF getTreeWalker() {
            if (_baseTW==null)
                return _parent.getTreeWalker();
            else
                return _baseTW;
		}
		
		
		public virtual LORDELORTreeNodeIF getParent() {
			return _parent;
		}
		
		public virtual LORDELORTreeNodeIF[] getLORDELORNodeChildren()
		{
			LORDELORTreeNodeIF[] childrenTab = null;
			try
			{
				WSDatasResultSet docDatas=LORDELOREngineControler.getPPRWSEngine().expandObject(CATSession.getCurrentSession(), _uid, "ALL", null,1, 1); // Only one Level
				WSResultSet rs=docDatas.getResultSet();
				WSMetaData md=docDatas.getMetaData();
			
				int idxUID = md.getColumnIndex("UID");
				int idxName = md.getColumnIndex("Name");
				int nbRows = rs.getRowCount();
				// The array is sized by the row count before any row is read, so a missing UID
				// column returns an array full of nulls rather than an empty one.
				childrenTab=new LORDELORTreeNodeIF[nbRows];
				int rowIndex=0;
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
						else
						{
							nickName=(String)parameters.get("Nickname");
						}
						// Children get this node as parent, so their getTreeWalker climbs back to
						// the node that holds the walker.
						childrenTab[rowIndex]=new TreeWSNode(CATSession.getCurrentSession(), child, this);
						rowIndex++;
					}
				}
				return childrenTab;
			}
			catch(CATPPRCtrlError)
			{
				return null;
			}
		}
		
		public virtual void setChildren(Vector extchildren) {
			children = extchildren;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual GraphNodeIF[] getChildren() {
			return null;
		}

		java.util.Enumeration LORDELORTreeNodeIF.getChildren() {
			// This interface's enumeration comes only from a vector given to setChildren, whereas
			// the GraphNodeIF version above returns null.
			return (children == null) ? null : children.elements();
		}
		
		public virtual bool hasChildren() {
			// A node holding a walker reports no children until setChildren has given it some;
			// otherwise only the four container types, matched case-sensitively, are expandable,
			// so DIRECTORY gives true and any other type gives false.
			if ((_baseTW!=null) && (children==null))
				return false;
			String type=_uid.getType();
			if (!type.Equals("DIRECTORY") && !type.Equals("PROJECT") && !type.Equals("TREEROOT")&& !type.Equals("DEFAULTTREEROOT")) 
				return false;
			else
				return true;
		}
			
		public virtual PortalUID getId() {
			return _uid;
		}
		
		public virtual String getType() {
			return  _uid.getType() ;
		}
		
		public virtual String getIcon() {
			return _icon;
		}
		
		public virtual String getLabel() {
			return _name;
		}
	}
}
