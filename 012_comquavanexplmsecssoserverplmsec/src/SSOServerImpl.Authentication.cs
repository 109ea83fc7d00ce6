using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyipc;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjwsinfra;
using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;
using System;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	/// <summary>The authenticated user of SSOServerImpl: the application server's login answers
	/// the user of the session's LTPA token.</summary>
	public partial class SSOServerImpl
	{
		static SSOServerImpl()
		{
			mon = CATMonitorManager.getMonitor("SSOServer");
			_internalCredentialDescrTable = new java.util.Hashtable();
		}

		/// <summary>The SSO user whom the application server's login (settings CATLoginServletHost,
		/// CATLoginServletPort, CATLoginServletURI of the repository SSOConfig, else the environment)
		/// answers for the session's LTPA token; a request without one is challenged, the registered
		/// login handlers (CATLogin) answering. "" when nobody is authenticated.</summary>
		public virtual System.String getAuthenticatedUsername()
		{
			CATHttpConnection connection = new CATHttpConnection(getLoginURL());
			System.String token = getLtpaToken();
			if (token != null && !token.Equals(""))
				connection.addCookie(token);
			try
			{
				if (connection.send(null) == 200)
					return connection.getResponse().Trim();
			}
			catch (java.io.IOException e)
			{
				if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
					mon.traceText(e.getMessage());
			}
			return "";
		}

		/// <summary>Test if the SSO user is authorized to connect to the specified application:
		/// the repository holds credentials of his for it.</summary>
		public virtual bool isSSOUserAuthorizedBySSOUsername(System.String iUser, System.String iApplicationName)
		{
			if (_repo != null)
			{
				try
				{
					return _repo.isAuthorised(iUser, iApplicationName) == 0;
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository is not implemented");
		}

		private static System.String getLoginURL()
		{
			CATSession session = CATSession.getCurrentSession();
			CATSetting settings = new CATSetting(session.getEnv(), true);
			System.String host = settings.getString("SSOConfig", "CATLoginServletHost", session.getEnv().getValue("CATLoginServletHost", "127.0.0.1"));
			System.String port = settings.getString("SSOConfig", "CATLoginServletPort", session.getEnv().getValue("CATLoginServletPort", "9080"));
			System.String uri = settings.getString("SSOConfig", "CATLoginServletURI", session.getEnv().getValue("CATLoginServletURI", "/login"));
			return "http://" + host + ":" + port + uri;
		}
	}
}
