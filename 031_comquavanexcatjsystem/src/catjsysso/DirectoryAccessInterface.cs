using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsysso
{
	/// <summary>
	/// The user directory of the SSO parts: whether a user may use an application, and the value of
	/// one of his informations (credentials) for it. The SSO server's repository is one
	/// (plmsecssosrvimpl.SSORepository); the login servlet takes the class named by the setting
	/// CATLoginDirectoryAccessImpl.
	/// </summary>
	[JavaInterface]
	public interface DirectoryAccessInterface
	{
		/// <summary>0 when the user is authorised for the application, else non-zero.</summary>
		int isAuthorised(System.String iUser, System.String iApplication);

		/// <summary>Appends the value of the user's information infoName for the application to oValue.</summary>
		int getApplicationInfo(System.String iUser, System.String iApplication, System.String iSystem, System.String infoName, java.lang.StringBuffer oValue, System.String iSecurityManagerCredential);
	}
}
