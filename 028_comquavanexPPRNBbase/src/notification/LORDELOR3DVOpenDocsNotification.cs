using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.notification
{
	/// <summary>
	/// Asks the 3D viewer, through the session's hookup, to load documents (OPEN_DOC: in place of
	/// those it shows) or to add them (ADD_DOC). Made as an action's notification is
	/// (ActionCtrl of type 3): its arguments are the command, then the documents' identifiers.
	/// </summary>
	public class LORDELOR3DVOpenDocsNotification : CATHookupNotification
	{
		public const System.String OPEN_DOC = "OpenDoc";
		public const System.String ADD_DOC = "AddDoc";

		private System.String _commandID;
		private PortalUID[] _documentsID;

		public LORDELOR3DVOpenDocsNotification() : base("LORDELOR3DVOpenDocs")
		{
		}

		public LORDELOR3DVOpenDocsNotification(System.Object iSource, System.String[] iArgs) : this()
		{
			if (iArgs == null || iArgs.Length == 0)
				return;
			_commandID = iArgs[0];
			_documentsID = new PortalUID[iArgs.Length - 1];
			for (int i = 1; i < iArgs.Length; i++)
				_documentsID[i - 1] = PortalUID.getPortalUID(iArgs[i]);
		}

		public virtual System.String getCommandID()
		{
			return _commandID;
		}

		public virtual PortalUID[] getDocumentsID()
		{
			return _documentsID;
		}
	}
}
