using System;
using com.ms.vjsharp.cor;
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssoserver.plmsessosrvinterfaces
{
	/// <summary>
	/// The SSO server as its clients see it: the authenticated user's SSO token and credentials,
	/// found through CATServiceManager.findService("com:quavanex:plmsecssoserver:plmsecssosrvimpl:SSOServerImpl").
	/// Each member throws CATServiceException when the server can't answer.
	/// </summary>
	[JavaInterface]
	public interface SSOIServer
	{
		/// <summary>The SSO user authenticated by the session's LTPA token; "" when none.</summary>
		System.String getAuthenticatedUsername();

		SSOCredential getSSOToken();

		SSOCredential[] getUserCredentials(System.String iApplicationTypeName, System.String iApplicationInstanceName);

		int setUserCredentials(System.String iApplicationTypeName, System.String iApplicationInstanceName, SSOCredential[] iCredentials, bool iDefault);

		System.String getDefaultInstanceName(System.String iApplicationName);

		bool isSSOUserAuthorized(System.String iApplicationName);
	}
}
