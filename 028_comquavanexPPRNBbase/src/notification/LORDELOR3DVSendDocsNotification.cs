using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBbase.notification
{
	/// <summary>
	/// The 3D viewer's answer, through the session's hookup, to a LORDELOR3DVRequestDocsNotification:
	/// the documents it shows.
	/// </summary>
	public class LORDELOR3DVSendDocsNotification : CATHookupNotification
	{
		private System.String[] _documentsID;

		public LORDELOR3DVSendDocsNotification() : base("LORDELOR3DVSendDocs")
		{
		}

		public virtual void setDocumentsID(System.String[] iDocumentsID)
		{
			_documentsID = iDocumentsID;
		}

		public virtual System.String[] getDocumentsID()
		{
			return _documentsID;
		}
	}
}
