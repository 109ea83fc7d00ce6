using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>
	/// A user of the PO: its ID, login, full name and mail address.
	/// </summary>
	[JavaInterface]
	public partial interface CATIUser : CATSecurityID
	{
		System.String getLogin();
		System.String getMail();
	}
}
