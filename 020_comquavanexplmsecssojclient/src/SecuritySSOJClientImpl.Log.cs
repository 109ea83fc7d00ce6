using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyipc;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssojclient
{
	/// <summary>The log half of SecuritySSOJClientImpl: its entries go to the SSO server's log
	/// servlet (SSOLogServlet of the portal), this client writing them as the request's body.</summary>
	public partial class SecuritySSOJClientImpl
	{
		static SecuritySSOJClientImpl()
		{
			mon = CATMonitorManager.getMonitor("SSOClient");
		}

		/// <summary>The provider of the log entries: the class of the setting LogContentClassname,
		/// else SecuritySSOClientLogProvider.</summary>
		private ISSOLogContentProvider getLogContentProvider()
		{
			String lClassname = (_ssoprop != null) ? _ssoprop.getProperty(LOG_CONTENT_CLASSNAME) : null;
			if (lClassname != null)
			{
				try
				{
					return (ISSOLogContentProvider) java.lang.Class.forName(lClassname.Trim()).newInstance();
				}
				catch (java.lang.Exception e)
				{
					e.printStackTrace();
				}
			}
			return new SecuritySSOClientLogProvider();
		}

		/// <summary>The default instance of the application for the authenticated user; "" when the
		/// server has none.</summary>
		public virtual String getDefaultInstanceName(String iApplicationTypeName)
		{
			com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer rServerProxy = this.getServer();
			if (rServerProxy != null)
			{
				try
				{
					String lRes = rServerProxy.getDefaultInstanceName(iApplicationTypeName);
					return (lRes != null) ? lRes : "";
				}
				catch (com.quavanex.catjwsinfra.CATServiceException e)
				{
					e.printStackTrace();
					return "";
				}
			}
			else
				return "";
		}

		public virtual bool isAuthorized(String iApplicationName)
		{
			com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer rServerProxy = this.getServer();
			if (rServerProxy != null)
			{
				try
				{
					return rServerProxy.isSSOUserAuthorized(iApplicationName);
				}
				catch (com.quavanex.catjwsinfra.CATServiceException e)
				{
					e.printStackTrace();
					return false;
				}
			}
			else
				return false;
		}

		/// <summary>Posts the entry to the SSO log servlet.</summary>
		private void sendLog(String iLogContent)
		{
			_logToSend = iLogContent;
			try
			{
				CATHttpConnection lConnection = new CATHttpConnection(CATServletManager.getURI(CATSession.getCurrentSession(), "SSOLogServlet"));
				if (lConnection.send(this) != 200 && mon.isTracing(CATIMonitor.TRACE_LEVEL1))
					mon.traceText("SSO log refused: " + lConnection.getResponse());
			}
			catch (java.io.IOException e)
			{
				e.printStackTrace();
			}
		}

		/// <summary>Writes the log entry to send (UTF-8).</summary>
		public virtual void serialize(java.io.OutputStream stream)
		{
			if (_logToSend != null)
				stream.write(com.ms.vjsharp.lang.StringImpl.getBytes(_logToSend, "UTF-8"));
		}
	}
}
