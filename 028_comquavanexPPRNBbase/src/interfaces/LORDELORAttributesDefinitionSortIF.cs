using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// Attributes definitions that tell which attributes a result can be sorted on.
	/// </summary>
	[JavaInterface]
	public interface LORDELORAttributesDefinitionSortIF
	{
		bool isAttributeValueSortable(int numAttribute);
	}
}
