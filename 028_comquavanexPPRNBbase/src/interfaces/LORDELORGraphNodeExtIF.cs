using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A node of a graph with properties (names and values, by index) and the link from its father.
	/// </summary>
	[JavaInterface]
	public interface LORDELORGraphNodeExtIF : LORDELORGraphNodeIF
	{
		int getPropertiesSize();
		System.String getPropertyName(int idx);
		System.String getPropertyValue(int idx);
		PortalUID getFatherLinkUID();
	}
}
