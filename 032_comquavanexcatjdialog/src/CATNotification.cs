using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// What a widget or a model tells its callbacks. Two notifications are equal when they are of
	/// the same class and carry the same name, so a callback added with one instance is reached by
	/// every notification of its kind.
	/// </summary>
	public class CATNotification
	{
		private System.String _name;

		public CATNotification()
		{
		}

		public CATNotification(System.String iName)
		{
			_name = iName;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public override bool Equals(System.Object iObject)
		{
			return iObject != null && iObject.GetType() == GetType() && System.Object.Equals(((CATNotification) iObject)._name, _name);
		}

		public override int GetHashCode()
		{
			return GetType().GetHashCode() ^ (_name != null ? _name.GetHashCode() : 0);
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
