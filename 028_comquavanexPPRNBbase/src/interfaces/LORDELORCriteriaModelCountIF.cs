using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A criteria model that tells whether the objects of a query can be counted first.
	/// </summary>
	[JavaInterface]
	public interface LORDELORCriteriaModelCountIF
	{
		bool supportsCount(CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask);
	}
}
