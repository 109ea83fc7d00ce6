using System;
using com.ms.vjsharp.cor;
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssoserver.plmsessosrvinterfaces
{
	/// <summary>
	/// The SSO server's administration: the credentials of any SSO user by his name, the users and
	/// applications it knows, and their export as XML. Each member throws CATServiceException when
	/// the server can't answer.
	/// </summary>
	[JavaInterface]
	public interface SSOIServerAdmin
	{
		System.String[] getAllSSOUsers();

		System.String[] getAllRegisteredApplication();

		System.String exportUserCredentials(System.String[] iUsers);

		System.String[] getUserApplicationInstancesBySSOUsername(System.String iUser, System.String iApplicationName);

		SSOCredential[] getUserCredentialsBySSOUsername(System.String iUser, System.String iApplication, System.String iInstanceName);

		int setUserCredentialsBySSOUsername(System.String iUser, System.String iApplication, System.String iInstanceName, SSOCredential[] iValues, bool iDefault);

		int unsetUserCredentials(System.String iUser, System.String iApplicationName, System.String iInstanceName);

		System.String getDefaultInstanceNameBySSOUsername(System.String iUser, System.String iApplicationName);

		int setDefaultInstanceNameBySSOUsername(System.String iUser, System.String iApplicationName, System.String iInstanceName);

		bool isSSOUserAuthorizedBySSOUsername(System.String iUser, System.String iApplicationName);
	}
}
