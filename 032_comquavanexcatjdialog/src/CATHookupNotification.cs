using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A notification sent through the session's hookup, from one widget to the others.
	/// </summary>
	public class CATHookupNotification : CATNotification
	{
		public CATHookupNotification()
		{
		}

		public CATHookupNotification(System.String iName) : base(iName)
		{
		}

		private System.Object _object;

		/// <summary>
		/// A notification carrying an object to the listeners (getObject).
		/// </summary>
		public CATHookupNotification(System.Object iObject)
		{
			_object = iObject;
		}

		public virtual System.Object getObject()
		{
			return _object;
		}
	}
}
