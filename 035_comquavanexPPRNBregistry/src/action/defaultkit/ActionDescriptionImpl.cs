using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
	/// <summary>
	/// An action a widget offers: its label, the types it applies to, its icon, the widget's
	/// method it runs and the kind of input it takes.
	/// </summary>
	public class ActionDescriptionImpl : ActionDescription
	{
		private System.String _label;
		private System.String[] _types;
		private System.String _icon;
		private System.String _methodActionName;
		private int _inputType;

		public ActionDescriptionImpl(System.String iLabel, System.String[] iTypes, System.String iIcon)
		{
			_label = iLabel;
			_types = iTypes;
			_icon = iIcon;
		}

		public virtual System.String getLabel()
		{
			return _label;
		}

		public virtual System.String[] getTypes()
		{
			return _types;
		}

		public virtual System.String getIcon()
		{
			return _icon;
		}

		public virtual System.String getMethodActionName()
		{
			return _methodActionName;
		}

		public virtual void setMethodActionName(System.String iMethodActionName)
		{
			_methodActionName = iMethodActionName;
		}

		public virtual void setInputType(int iInputType)
		{
			_inputType = iInputType;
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
