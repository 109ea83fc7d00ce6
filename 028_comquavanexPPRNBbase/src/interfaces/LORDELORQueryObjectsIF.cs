using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// The objects a query found, numbered in the range asked for.
	/// </summary>
	[JavaInterface]
	public interface LORDELORQueryObjectsIF
	{
		int getObjectsCount();
		System.String getObjectID(int numObject);
		System.Object getObjectAttributeValue(System.String objectId, System.String attributeName);
	}
}
