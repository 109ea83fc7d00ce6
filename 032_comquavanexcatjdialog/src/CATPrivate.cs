using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Notifications the toolkit's widgets send about themselves: _refreshState, after a
	/// widget's state (selection, filter...) changed.
	/// </summary>
	public class CATPrivate
	{
		public static readonly CATNotification _refreshState = new CATNotification("RefreshState");
	}
}
