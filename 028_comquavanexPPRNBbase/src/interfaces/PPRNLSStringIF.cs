using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A name known by its internal value and shown by its national-language text.
	/// </summary>
	[JavaInterface]
	public interface PPRNLSStringIF
	{
		System.String getInternalName();
		System.String getNLSName(CATSession iSession);
	}
}
