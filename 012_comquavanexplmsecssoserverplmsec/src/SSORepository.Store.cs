using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	/// <summary>The file of SSORepository: resources/credentials/SSOServer.credentials under the
	/// first CATInstallPath entry, an SSOCredentialList (User, Application, ApplicationInstance with
	/// its default flag, Credential) as SSOCredentialParser reads it.</summary>
	public partial class SSORepository
	{
		static SSORepository()
		{
			mon = CATMonitorManager.getMonitor("SSORepository");
		}

		/// <summary>Reads the file into a new current parser. For the user SSOAdmin, the map is keyed
		/// by user, then application, instance and credential name; for another user, by application,
		/// instance and credential name, with his credentials only. Null when there is no file.</summary>
		private java.util.Hashtable loadCredentials(string iServer, string iUser)
		{
			CATSession session = CATSession.getCurrentSession();
			_currentParser = new SSOCredentialParser(session.getEnv().getValue("CATInstallPath", ""));
			java.io.File file = getFile();
			if (!file.exists())
				return null;

			java.io.Reader reader = new java.io.InputStreamReader(new java.io.FileInputStream(file), "UTF-8");
			SSOCredential[] creds;
			try
			{
				creds = _currentParser.loadCredentials(reader, iUser);
			}
			finally
			{
				reader.close();
			}

			bool admin = String.CompareOrdinal(iUser, SSOCredentialParser.SSO_ADMIN) == 0;
			java.util.Hashtable result = new java.util.Hashtable();
			for (int i = 0; i < creds.Length; i++)
			{
				java.util.Hashtable appMap = result;
				if (admin)
					appMap = child(result, creds[i].getOwner());
				java.util.Hashtable instMap = child(appMap, creds[i].getCredentialApplicationType());
				child(instMap, creds[i].getCredentialApplicationID()).put(creds[i].getCredentialName(), creds[i]);
			}
			return result;
		}

		private static java.util.Hashtable child(java.util.Hashtable iMap, string iKey)
		{
			java.util.Hashtable map = (java.util.Hashtable) iMap.get(iKey);
			if (map == null)
			{
				map = new java.util.Hashtable();
				iMap.put(iKey, map);
			}
			return map;
		}

		/// <summary>Writes the map of all users (user, application, instance, credential name) to the
		/// file, each application's default instance of the current parser flagged.</summary>
		private void writeCredentials(java.util.Hashtable iCredentials)
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			buffer.append("<" + SSOCredentialParser.CREDENTIAL_LIST + ">\n");
			java.util.Enumeration users = (iCredentials != null) ? iCredentials.keys() : new java.util.Hashtable().keys();
			while (users.hasMoreElements())
			{
				string user = (string) users.nextElement();
				buffer.append("<User name=\"" + escape(user) + "\">\n");
				java.util.Hashtable apps = (java.util.Hashtable) iCredentials.get(user);
				java.util.Enumeration appNames = apps.keys();
				while (appNames.hasMoreElements())
				{
					string app = (string) appNames.nextElement();
					string defaultInstance = _currentParser.getDefaultInstanceNameForApplication(user, app);
					buffer.append("<Application name=\"" + escape(app) + "\">\n");
					java.util.Hashtable instances = (java.util.Hashtable) apps.get(app);
					java.util.Enumeration instNames = instances.keys();
					while (instNames.hasMoreElements())
					{
						string inst = (string) instNames.nextElement();
						buffer.append("<ApplicationInstance name=\"" + escape(inst) + "\"" + (inst.Equals(defaultInstance) ? " default=\"true\"" : "") + ">\n");
						java.util.Hashtable creds = (java.util.Hashtable) instances.get(inst);
						java.util.Enumeration credNames = creds.keys();
						while (credNames.hasMoreElements())
						{
							SSOCredential cred = (SSOCredential) creds.get(credNames.nextElement());
							buffer.append("<Credential name=\"" + escape(cred.getCredentialName()) + "\">" + escape(cred.getCredentialValue()) + "</Credential>\n");
						}
						buffer.append("</ApplicationInstance>\n");
					}
					buffer.append("</Application>\n");
				}
				buffer.append("</User>\n");
			}
			buffer.append("</" + SSOCredentialParser.CREDENTIAL_LIST + ">\n");

			java.io.File file = getFile();
			file.getParentFile().mkdirs();
			java.io.Writer writer = new java.io.OutputStreamWriter(new java.io.FileOutputStream(file), "UTF-8");
			try
			{
				writer.write(buffer.ToString());
			}
			finally
			{
				writer.close();
			}
			if (mon.isTracing(1))
				mon.traceText("Credentials written to " + file.getPath());
		}

		private static string escape(string iText)
		{
			return System.Security.SecurityElement.Escape((iText != null) ? iText : "");
		}
	}
}
