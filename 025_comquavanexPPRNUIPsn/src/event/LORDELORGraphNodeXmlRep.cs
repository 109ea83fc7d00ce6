/*
 * Mirrors a graph node as an XML "Node" element with UID, Alias and Icon attributes and one
 * "Property" child per name/value pair. One constructor reads a node interface and writes that
 * XML. The other parses such an element back into fields. The getters then serve those fields, so
 * the object can itself act as an extended graph node.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using System;
using System.Collections.Generic;

namespace com.quavanex.PPRNUIPsn.@event
{ 
	public class LORDELORGraphNodeXmlRep : CATXmlDefaultNode, LORDELORGraphNodeExtIF
	{
		public const String NODE_TAG = "Node";

		/// <summary>
		/// Names and values are kept in parallel: index i in this list pairs with index i in the
		/// values list.
		/// </summary>
		private List<object> _propertyNames;

		private List<object> _propertyValues;

		private PortalUID _puid;

		private PortalUID _linkid;

        private string _alias;

		private string _icon;

		/// <summary>
		/// The chained constructor writes the properties of an extended node, once each.
		/// </summary>
		public LORDELORGraphNodeXmlRep(LORDELORGraphNodeExtIF node) : this((LORDELORGraphNodeIF) node)
		{
		}

		public LORDELORGraphNodeXmlRep(LORDELORGraphNodeIF node) : base("Node")
		{
			_propertyNames = new List<object>();
			_propertyValues = new List<object>();
			_puid = node.getUID();
			setAttributeValue("UID" , _puid.ToString());
            _alias = node.getLabel();
			setAttributeValue("Alias" , _alias);
			_icon = node.getIcon();
			setAttributeValue("Icon",_icon);
			
			// Only extended nodes add Property children; a plain node yields an element with
			// attributes only and a property count of zero.
			if (node is LORDELORGraphNodeExtIF)
			{
				LORDELORGraphNodeExtIF nodeExt = (LORDELORGraphNodeExtIF) node;
				// For example, a node with two properties produces two Property children in the
				// same order, and getPropertiesSize then returns 2.
				for(int j=0;j < nodeExt.getPropertiesSize();j++)
				{
					CATXmlDefaultNode xmlArg = new CATXmlDefaultNode("Property");
					xmlArg.setAttributeValue("Name",nodeExt.getPropertyName(j));
					xmlArg.setAttributeValue("Value",nodeExt.getPropertyValue(j));
					_propertyNames.Add(nodeExt.getPropertyName(j));
					_propertyValues.Add(nodeExt.getPropertyValue(j));
					addChild(xmlArg);
				}
			}
		}

		/// <summary>
		/// Reads back an element shaped like the one the node-based constructor writes.
		/// </summary>
		public LORDELORGraphNodeXmlRep(CATXmlDefaultNode xmlRoot) : base(xmlRoot)
		{
			_propertyNames = new List<object>();
			_propertyValues = new List<object>();
			String id = xmlRoot.getAttributeValue("UID");
			   _puid = PortalUID.getPortalUID(id);
    
			_alias = xmlRoot.getAttributeValue("Alias");
			_icon = xmlRoot.getAttributeValue("Icon");
			for(java.util.Enumeration children = xmlRoot.getChildren();children.hasMoreElements();)
			{
				CATXmlDefaultNode _entry =(CATXmlDefaultNode)children.nextElement();
				// Children with any other tag are skipped. A Property child lacking Name or Value
				// adds whatever getAttributeValue returns for it.
				if(_entry.getTag().Equals("Property"))
				{
					_propertyNames.Add(_entry.getAttributeValue("Name"));
					_propertyValues.Add(_entry.getAttributeValue("Value"));
				}
			}
		}

		public virtual int getPropertiesSize()
		{
			return _propertyNames.Count;
		}

		public virtual String getPropertyName(int idx)
		{
			// idx must be between 0 and getPropertiesSize() - 1, or the List indexer throws
			// ArgumentOutOfRangeException.
			return (String)_propertyNames[idx];
		}

		public virtual String getPropertyValue(int idx)
		{
			return (String)_propertyValues[idx];
		}

		public virtual PortalUID getFatherLinkUID()
		{
			return _linkid;
		}

		public virtual String getIcon()
		{
			return _icon;
		}

		public virtual String getLabel()
		{
			return _alias;
		}

		public virtual PortalUID getUID()
		{
			return _puid;
		}

		/// <summary>
		/// Always reports no children, whatever the XML holds.
		/// </summary>
		public virtual Boolean hasChildren()
		{
			return false;
		}

		public override Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return base.ToString();
		}
	}
}
