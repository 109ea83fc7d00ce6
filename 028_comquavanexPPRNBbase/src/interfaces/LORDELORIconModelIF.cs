using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// Gives the icon shown for an object of an adapter.
	/// </summary>
	[JavaInterface]
	public interface LORDELORIconModelIF
	{
		System.String getIconName(CATSession iSession, PortalUID iPortalUID, int iSize);
	}
}
