using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
	/// <summary>
	/// An action offered in a menu: its id, label, tooltip, icon ("$/name" for an icon of the
	/// portal's graphics) and whether it can be chosen.
	/// </summary>
	public class ActionRep : ActionRepIF
	{
		private System.String _id;
		private System.String _label;
		private System.String _tooltip;
		private System.String _icon;
		private bool _enabled;

		public ActionRep(System.String iID, System.String iLabel, System.String iTooltip) : this(iID, iLabel, iTooltip, null, true)
		{
		}

		public ActionRep(System.String iID, System.String iLabel, System.String iTooltip, System.String iIcon, bool iEnabled)
		{
			_id = iID;
			_label = iLabel;
			_tooltip = iTooltip;
			_icon = iIcon;
			_enabled = iEnabled;
		}

		public virtual System.String getID()
		{
			return _id;
		}

		public virtual System.String getLabel()
		{
			return _label;
		}

		public virtual System.String getIcon()
		{
			return _icon;
		}

		public virtual bool isEnabled()
		{
			return _enabled;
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
