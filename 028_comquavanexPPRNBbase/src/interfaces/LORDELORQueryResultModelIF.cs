/*
 * Declares the query side of an adapter. A caller gets the attribute definitions for an
 * environment, type and mask, can count a criteria's matches, then fetches a numbered range of
 * them or one object by portal uid.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// Runs the queries of an adapter and gives its objects.
	/// </summary>
	[JavaInterface]
	public interface LORDELORQueryResultModelIF
	{
		LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask);
		int getQueryObjectsCount(CATSession iSession, LORDELORCriteria criteria);
		/// <summary>
		/// The returned objects cover only the range from startRange to endRange.
		/// </summary>
		LORDELORQueryObjectsIF getQueryObjects(CATSession iSession, LORDELORCriteria criteria, int startRange, int endRange);
		LORDELORObjectModelIF getObject(CATSession iSession, System.String iPortalUID);
	}
}
