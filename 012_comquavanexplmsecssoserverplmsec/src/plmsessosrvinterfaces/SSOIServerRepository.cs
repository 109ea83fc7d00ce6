using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssoserver.plmsessosrvinterfaces
{
	/// <summary>
	/// The store behind the SSO server: the directory of its users, and their credentials per
	/// application and instance with the default instance of each application.
	/// </summary>
	[JavaInterface]
	public interface SSOIServerRepository : DirectoryAccessInterface
	{
		/// <summary>0 when the repository is ready for the server of that name.</summary>
		int init(System.String iServerName);

		int save();

		System.String[] getAllSSOUsers();

		System.String[] getAllRegisteredApplication();

		SSOCredentialDescriptor[] getApplicationDescriptors(System.String iApplicationName);

		System.String[] getUserApplicationInstances(System.String iUser, System.String iApplicationName);

		SSOCredential[] getUserCredentials(System.String iUser, System.String iApplication, System.String iInstanceName);

		int setUserCredentials(System.String iUser, System.String iApplication, System.String iInstanceName, SSOCredential[] iValues);

		void unsetUserCredentials(System.String iUser, System.String iApplicationName, System.String iInstanceName);

		System.String getDefaultInstanceName(System.String iUser, System.String iApplicationName);

		void setDefaultInstanceName(System.String iUser, System.String iApplicationName, System.String iInstanceName);
	}
}
