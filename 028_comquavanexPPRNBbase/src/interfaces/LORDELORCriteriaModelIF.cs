using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// What a query of an adapter can be on: its environments, types and their attributes.
	/// </summary>
	[JavaInterface]
	public interface LORDELORCriteriaModelIF
	{
		PPRNLSStringArrayIF getEnvironmentList(CATSession iSession);
		PPRNLSStringArrayIF getTypeList(CATSession iSession, System.String selectedEnvironment);
		LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession, System.String selectedEnvironment, System.String selectedType, System.String iMask);
		PPRNLSStringArrayIF getQuickSearchTypeList(CATSession iSession);
		System.String[] getQuickSearchEnvironmentAndType(CATSession iSession, System.String iQuickSearchType);
	}
}
