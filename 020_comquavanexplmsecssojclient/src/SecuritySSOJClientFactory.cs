using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.plmsecssojclient
{
	/// <summary>
	/// The settings of the SSO clients: resources/settings/SSOClient.CATSettings under CATInstallPath,
	/// a properties file (SSOActivated, SSOSecuredEnvironment: yes/no; LogContentClassname: the
	/// ISSOLogContentProvider of the log entries).
	/// </summary>
	public class SecuritySSOJClientFactory
	{
		public const System.String SSO_CLIENT_PROPERTIES = "resources/settings/SSOClient.CATSettings";

		/// <summary>The clients' settings; null when there is no such file.</summary>
		public static java.util.Properties getSSOClientProperties()
		{
			java.io.File file = CATUtilities.searchFile(CATSession.getCurrentSession().getEnv().getValue("CATInstallPath", null), SSO_CLIENT_PROPERTIES);
			if (file == null)
				return null;
			java.util.Properties properties = new java.util.Properties();
			java.io.InputStream input = new java.io.FileInputStream(file);
			try
			{
				properties.load(input);
			}
			finally
			{
				input.close();
			}
			return properties;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
