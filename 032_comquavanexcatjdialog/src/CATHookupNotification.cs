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
	}
}
