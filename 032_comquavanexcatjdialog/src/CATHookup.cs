using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The session's meeting point: widgets add callbacks on it and send it notifications, so that
	/// one widget tells the others without knowing them.
	/// </summary>
	public class CATHookup : CATCallbackSource
	{
		public static CATHookup getHookup(CATSession iSession)
		{
			lock (iSession)
			{
				CATHookup hookup = (CATHookup) iSession.getProperty("CATHookup");
				if (hookup == null)
				{
					hookup = new CATHookup();
					iSession.setProperty("CATHookup", hookup);
				}
				return hookup;
			}
		}
	}
}
