using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>
	/// What the PO tells of a user: its full name, login and mail address.
	/// </summary>
	public partial interface CATIUser
	{
		System.String getName();
		System.String getLogin();
		System.String getMail();
	}
}
