namespace com.quavanex.plmsecssobase
{
	using System;
	using com.ms.vjsharp.cor;
	
	/// <summary> This is an interface to implement if one need to provide another kind
	/// of log event that watch CDSEE security server.
	/// 
	/// </summary>
	[JavaInterface]
	public interface ISSOLogContentProvider
	{

		/// <summary>  Return the log content message that content all the information about the user
		/// that tries to authenticate.
		/// 
		/// </summary>
		/// <param name="iSSOUser">SSO user who tries to authenticate.
		/// 
		/// </param>
		/// <returns> A message describing the ssoUser and his host inpformation.
		/// 
		/// 
		/// </returns>
		System.String onAuthenticationSuccess(System.String iSSOUser);
		
		
		/// <summary>  Return the log content message that content all the information about the user
		/// that tries to authenticate.
		/// 
		/// </summary>
		/// <param name="iSSOUser">SSO user who tries to authenticate.
		/// 
		/// </param>
		/// <returns> A message describing the ssoUser and his host inpformation.
		/// 
		/// </returns>
		System.String onAuthenticationFailure(System.String iSSOUser);
	}
}
