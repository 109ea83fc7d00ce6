using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A criteria model that tells whether its searches are case sensitive.
	/// </summary>
	[JavaInterface]
	public interface LORDELORCriteriaModelCaseSensitiveIF
	{
		bool isCaseSensitive(CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask);
		bool supportsCaseSensitivitySetting(CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask);
	}
}
