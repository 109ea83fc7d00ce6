/*
 * Declares how the navigator reads one adapter object: whether it is valid, its string and portal
 * identifiers, attribute definitions for a mask, attribute values by name, and its tab rendering.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// One object of an adapter: its identifier and attribute values.
	/// </summary>
	[JavaInterface]
	public interface LORDELORObjectModelIF
	{
		bool isObjectValid();
		System.String getObjectID();
		PortalUID getPortalUID();
		LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession, System.String iMask);
		System.Object getObjectAttributeInternalValue(System.String attributeName);
		System.Object getObjectAttributeValue(System.String attributeName);
		LORDELORTabRenderingIF getTabRendering(CATSession iSession);
	}
}
