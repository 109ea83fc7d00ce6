using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// Gives the name shown for an object of an adapter.
	/// </summary>
	[JavaInterface]
	public interface LORDELORObjectNameModelIF
	{
		System.String getObjectName(CATSession iSession, PortalUID iPortalUID);
	}
}
