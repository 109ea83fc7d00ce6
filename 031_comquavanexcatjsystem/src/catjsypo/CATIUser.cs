using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>
	/// A user of the people organisation: a security id, so ACLs name and authorise users.
	/// </summary>
	[JavaInterface]
	public partial interface CATIUser : CATSecurityID
	{
	}
}
