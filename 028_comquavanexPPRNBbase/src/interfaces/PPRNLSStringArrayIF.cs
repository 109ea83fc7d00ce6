using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A list of names, each known by its internal value and shown by its national-language text.
	/// </summary>
	[JavaInterface]
	public interface PPRNLSStringArrayIF
	{
		int getNameCount();
		System.String getInternalName(int iIndex);
		System.String getNLSName(CATSession iSession, int iIndex);
	}
}
