using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A node of a graph of objects: its identifier, label and icon, and whether it has children.
	/// </summary>
	[JavaInterface]
	public interface LORDELORGraphNodeIF
	{
		PortalUID getUID();
		System.String getLabel();
		System.String getIcon();
		bool hasChildren();
	}
}
