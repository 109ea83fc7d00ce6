using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// What a key tree model tells of a key: whether it has children, its label and icon, and,
	/// when asked for, the keys of its children.
	/// </summary>
	public class CATTreeNodeInfo
	{
		private bool _hasChildren;
		private System.String _label;
		private System.String _icon;
		private System.String[] _childrenKeys;

		public CATTreeNodeInfo(bool iHasChildren)
		{
			_hasChildren = iHasChildren;
		}

		public CATTreeNodeInfo(bool iHasChildren, System.String iLabel, System.String iIcon)
		{
			_hasChildren = iHasChildren;
			_label = iLabel;
			_icon = iIcon;
		}

		public virtual bool hasChildren()
		{
			return _hasChildren;
		}

		public virtual void setLabel(System.String iLabel)
		{
			_label = iLabel;
		}

		public virtual System.String getLabel()
		{
			return _label;
		}

		public virtual void setIcon(System.String iIcon)
		{
			_icon = iIcon;
		}

		public virtual System.String getIcon()
		{
			return _icon;
		}

		public virtual void setChildrenKeys(System.String[] iKeys)
		{
			_childrenKeys = iKeys;
		}

		public virtual System.String[] getChildrenKeys()
		{
			return _childrenKeys;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
