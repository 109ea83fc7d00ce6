using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssojclient.plmsecssojclientinterfaces
{
	/// <summary>
	/// The SSO client of a program: it holds the user's SSO token (or his user name and password),
	/// answers the servers' challenges with them (CATILogin), keeps and sends the token cookie
	/// (CATICookieFilter), and asks the SSO server for the authenticated user and his credentials.
	/// </summary>
	[JavaInterface]
	public interface SecuritySSOIJClient : CATILogin, CATICookieFilter
	{
		void authenticate(System.String iUsername, System.String iPassword);

		void setAuthenticationCredential(SSOCredential iValue);

		System.String getAuthenticatedUsername();

		SSOCredential[] getAllCredentialsForApplication(System.String iApplicationTypeName, System.String iApplicationInstanceName);

		/// <summary>Whether the authenticated user may use the application.</summary>
		bool isAuthorized(System.String iApplicationName);

		/// <summary>Unregisters the client from the login handlers and cookie filters.</summary>
		void dispose();
	}
}
