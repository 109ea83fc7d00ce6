using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>
	/// A group of users of the PO.
	/// </summary>
	[JavaInterface]
	public interface CATIGroup : CATSecurityID
	{
		System.String getName();
		bool isMember(CATIUser iUser);
	}
}
