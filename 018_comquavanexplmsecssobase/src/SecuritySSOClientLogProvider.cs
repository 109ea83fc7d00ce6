namespace com.quavanex.plmsecssobase
{
	using System;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	
	/// <summary> SecuritySSOClientLogProvider is a default implementation of ISSOLogContentProvider.
	/// The provider can be used by a web server administrator to log event
	/// that occurs on SSO client server. For example the logArray may contains the following trace
	/// 
	/// Authentication FAILED
	/// **********************
	/// Authenticated SSO User: someuser
	/// 
	/// followed by the host information.
	/// </summary>
	
	[JavaInterfaces("1;com/quavanex/plmsecssobase/ISSOLogContentProvider;")]
	public partial class SecuritySSOClientLogProvider : ISSOLogContentProvider
	{
		/// <summary> Default implementation of onAuthenticationFailure interface<br>
		/// ISSOLogContentProvider design Pattern.
		/// 
		/// </summary>
		/// <param name="iSSOUser">SSO user who tries to authenticate.
		/// 
		/// </param>
		/// <returns> A message describing the ssoUser and his host inpformation.
		/// 
		/// </returns>
		public virtual System.String onAuthenticationFailure(System.String iSSOUser)
		{
			
			// The message order is timestamp, status banner, user line, then host details; readers
			// of the log may depend on this layout.
			System.Text.StringBuilder logArray = new System.Text.StringBuilder();
			// getTime starts and ends with a newline, so each entry is set apart from the one
			// before it.
			logArray.Append(getTime());
			logArray.Append("Authentication FAILED\n");
			logArray.Append("**********************\n");
			// A null user name is added as empty text, so the line still appears.
			logArray.Append("Authenticated SSO User: " + iSSOUser + "\n");
			logArray.Append(getHostInformation());
			return logArray.ToString();
		}
		
		/// <summary> Default implementation of onAuthenticationSuccess interface<br>
		/// ISSOLogContentProvider design pattern.
		/// 
		/// </summary>
		/// <param name="iSSOUser">SSO user who tries to authenticate.
		/// 
		/// </param>
		/// <returns> A message describing the ssoUser and his host inpformation.
		/// 
		/// </returns>
		public virtual System.String onAuthenticationSuccess(System.String iSSOUser)
		{
			
			// This builds the same layout as the failure message; only the banner and the user
			// label differ.
			System.Text.StringBuilder logArray = new System.Text.StringBuilder();
			logArray.Append(getTime());
			logArray.Append("Authentication SUCCESS\n");
			logArray.Append("*********************\n");
			logArray.Append("SSO User trying to authenticate: " + iSSOUser + "\n");
			logArray.Append(getHostInformation());
			return logArray.ToString();
		}

		/// <summary> Return the current timestamp when code invocation occurs.
		/// 
		/// </summary>
		/// <returns> current timestamp.
		/// 
		/// </returns>
		private System.String getTime()
		{
			System.Text.StringBuilder time = new System.Text.StringBuilder();
			// The current time in milliseconds gives the present moment, and Date.toString formats
			// it in the local time zone.
			java.util.Date date = new java.util.Date(java.lang.System.currentTimeMillis());
			time.Append("\n" + date.ToString() + "\n");
			return time.ToString();
		}
	}
}
