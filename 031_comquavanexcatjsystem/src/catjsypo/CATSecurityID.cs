using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>
	/// Who an access control list (CATACL) names: a user or a group, by its id.
	/// </summary>
	[JavaInterface]
	public partial interface CATSecurityID
	{
		System.String getID();
	}
}
