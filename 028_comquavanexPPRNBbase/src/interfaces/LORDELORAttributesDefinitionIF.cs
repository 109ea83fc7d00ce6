using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// The attributes a type of an adapter offers: their names, types, operators and values.
	/// </summary>
	[JavaInterface]
	public interface LORDELORAttributesDefinitionIF
	{
		int getAttributesCount();
		System.String getAttributeInternalName(int numAttribute);
		PPRNLSStringIF getAttributeName(int numAttribute);
		int getAttributeType(int numAttribute);
		PPRNLSStringArrayIF getAttributeOperators(int numAttribute);
		bool isAttributeValueTranslatable(int numAttribute);
		PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute);
		PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute);
		PPRNLSStringIF getAttributeDefaultOperator(int numAttribute);
	}
}
