using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBbase.notification
{
	/// <summary>
	/// Asks the 3D viewer, through the session's hookup, for the documents it shows; it answers
	/// with a LORDELOR3DVSendDocsNotification.
	/// </summary>
	public class LORDELOR3DVRequestDocsNotification : CATHookupNotification
	{
		public LORDELOR3DVRequestDocsNotification() : base("LORDELOR3DVRequestDocs")
		{
		}
	}
}
