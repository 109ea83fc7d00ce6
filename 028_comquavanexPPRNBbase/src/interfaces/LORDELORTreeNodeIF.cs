using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A node of a navigator tree, built by its tree walker.
	/// </summary>
	[JavaInterface]
	public interface LORDELORTreeNodeIF
	{
		LORDELORTreeWalkerIF getTreeWalker();
		LORDELORTreeNodeIF getParent();
		java.util.Enumeration getChildren();
		bool hasChildren();
		PortalUID getId();
		System.String getType();
		System.String getIcon();
		System.String getLabel();
	}
}
