namespace com.quavanex.plmsecssobase
{
	using System;
	using java.net;

	/// <summary> The host part of SecuritySSOClientLogProvider, shared with the SSO server
	/// (SSOServerImpl), which names itself by it.
	/// </summary>
	public partial class SecuritySSOClientLogProvider
	{
		/// <summary>Method to return the dns hostname information</summary>
		/// <returns>The host name, or "" when the local host can't be resolved</returns>
		public static System.String getHostInformation()
		{
			try
			{
				return InetAddress.getLocalHost().getHostName();
			}
			catch (UnknownHostException ex)
			{
				return "";
			}
		}
	}
}
