using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Values an option panel edits before they are kept: a repository tells its value changes
	/// (getValueChangedNotification) and writes them out on flush.
	/// </summary>
	public abstract class CATOptionRepository : CATCallbackSource
	{
		private static CATNotification _valueChanged = new CATNotification("ValueChanged");

		public virtual CATNotification getValueChangedNotification()
		{
			return _valueChanged;
		}

		/// <summary>
		/// Keeps the changed values, for the session's user or, iAdmin, for every user.
		/// </summary>
		public abstract void flush(CATSession iSession, bool iAdmin);
	}
}
