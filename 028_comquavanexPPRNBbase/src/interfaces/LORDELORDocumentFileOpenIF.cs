using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// How the documents of an adapter are opened: by their URL, or by their bytes.
	/// </summary>
	[JavaInterface]
	public interface LORDELORDocumentFileOpenIF
	{
		bool useURL(CATSession iSession, PortalUID iUid);
		System.String getDocumentURL(CATSession iSession, PortalUID iUid);
		sbyte[] getDocumentStream(CATSession iSession, PortalUID iUid, System.String iFormat);
	}
}
