using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	/// <summary>
	/// Generates the workplaces for a WebSphere Portal Server: for each workplace chosen, an
	/// XML access file &lt;name&gt;.xml (a page holding a URL portlet for each of its pages, pointing
	/// to the application server), and deployWPS.sh, the server's xmlaccess commands that import
	/// them. The server's configuration comes from the setting repository CATJadPortalConfig
	/// (WPSServer, WPSBinPath, WPSUser); nothing is sent to it.
	/// </summary>
	public class CATWorkplaceWPS
	{
		public const System.String REPOSITORY = "CATJadPortalConfig";

		private CATSession _session;
		private CATConfigWPSServer _config;

		public CATWorkplaceWPS(CATSession iSession)
		{
			_session = iSession;
			CATSetting setting = new CATSetting(iSession.getEnv(), false);
			_config = new CATConfigWPSServer();
			_config.Server = setting.getString(REPOSITORY, "WPSServer", "");
			_config.setBinPath(setting.getString(REPOSITORY, "WPSBinPath", ""));
			_config.UsrAdmin = setting.getString(REPOSITORY, "WPSUser", "");
		}

		public virtual CATConfigWPSServer getWPSConfig()
		{
			return _config;
		}

		public virtual void setWPSConfig(CATConfigWPSServer iConfig)
		{
			_config = iConfig;
		}

		/// <summary>
		/// Writes the files of the workplaces chosen into the builder's result folder; iOptions 0.
		/// </summary>
		public virtual void generateWPSWorkplaces(CATWorkplaceServices iServices, long iOptions)
		{
			CATSetting setting = iServices.getSetting();
			setting.setAttribute(REPOSITORY, "WPSServer", _config.Server, 0);
			setting.setAttribute(REPOSITORY, "WPSBinPath", _config.getBinPath(), 0);
			setting.setAttribute(REPOSITORY, "WPSUser", _config.UsrAdmin, 0);
			setting.saveRepo(REPOSITORY);
			CATConfigEAppServer app = iServices.getAppConfig();
			CATWorkplaceProfile[] profiles = iServices.getWorkplaceProfile();
			System.Text.StringBuilder deploy = new System.Text.StringBuilder("#!/bin/sh\n# Imports the generated workplaces into the WebSphere Portal Server " + _config.Server + "\n");
			int count = 0;
			for (int i = 0; profiles != null && i < profiles.Length; i++)
			{
				if (!profiles[i].ShowFlg)
					continue;
				System.String name = profiles[i].getName(1);
				System.Text.StringBuilder xml = new System.Text.StringBuilder();
				xml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
				xml.Append("<request type=\"update\">\n <portal action=\"locate\">\n");
				xml.Append("  <content-node action=\"update\" uniquename=\"quavanex.workplace." + escape(name) + "\" type=\"page\">\n");
				xml.Append("   <localedata locale=\"en\"><title>" + escape(profiles[i].getName(0)) + "</title><description>" + escape(profiles[i].getLongHelp()) + "</description></localedata>\n");
				System.String[][] pages = profiles[i].getPages();
				for (int p = 0; p < pages.Length; p++)
					xml.Append("   <portletinstance title=\"" + escape(pages[p][1]) + "\" portletref=\"URLPortlet\"><preferences name=\"url\"><value>" + escape(app.getURL(pages[p][0])) + "</value></preferences></portletinstance>\n");
				xml.Append("  </content-node>\n </portal>\n</request>\n");
				System.String file = iServices.writeResult(name + ".xml", xml.ToString());
				deploy.Append("\"" + _config.getBinPath() + "/xmlaccess.sh\" -in \"" + file + "\" -user \"" + _config.UsrAdmin + "\" -password \"" + _config.PwdAdmin + "\" -url \"http://" + _config.Server + "/wps/config\"\n");
				iServices.POUT("WPS workplace " + profiles[i].getName(0) + ": " + pages.Length + " pages");
				count++;
			}
			iServices.writeResult("deployWPS.sh", deploy.ToString());
			iServices.POUT(count + " WPS workplaces generated");
		}

		private static System.String escape(System.String iText)
		{
			return (iText != null) ? iText.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;") : "";
		}
	}
}
