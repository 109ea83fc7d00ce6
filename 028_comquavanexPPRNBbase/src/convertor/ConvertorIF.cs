using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.convertor
{
	/// <summary>
	/// Turns the identifiers of objects of an adapter into the strings another program opens them
	/// by (their identifier, or a URL of the portal).
	/// </summary>
	[JavaInterface]
	public interface ConvertorIF
	{
		System.String[] convertTo(CATSession _session, PortalUID[] _uids);
	}
}
