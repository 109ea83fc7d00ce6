using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>
	/// An identity an ACL grants privileges to: a user or a group of the PO, known by its ID.
	/// </summary>
	[JavaInterface]
	public partial interface CATSecurityID
	{
		System.String getID();
		System.String getName();
	}
}
