using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.wec.interfaces
{
	/// <summary>
	/// Where the WEC widgets keep their documents: upload, load and remove a document, and declare
	/// (bookmark) one under a name with its metadata.
	/// </summary>
	[JavaInterface]
	public interface WECPersistencyIF
	{
		[JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		void declareDoc(CATSession iSession, System.String iName, PortalUID iUID, System.String[] iMeta);
		[JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		sbyte[] loadDoc(CATSession iSession, PortalUID iUID);
		[JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		void removeDoc(CATSession iSession, PortalUID iUID);
		[JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		PortalUID uploadDoc(CATSession iSession, System.String iName, System.String iType, sbyte[] iData);
	}
}
