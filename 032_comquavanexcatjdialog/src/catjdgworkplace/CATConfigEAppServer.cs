using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	/// <summary>
	/// The application server the generated workplaces point to (the portal itself): host, port
	/// and URL root, from the values eAppServer, eAppPort and eAppURLRoot of the setting repository
	/// named, else 127.0.0.1, the running portal's port and "/".
	/// </summary>
	public class CATConfigEAppServer
	{
		public System.String Server;
		public int Port;
		public System.String URLRoot;

		public CATConfigEAppServer(CATSession iSession, System.String iRepository)
		{
			CATSetting setting = new CATSetting(iSession.getEnv(), false);
			Server = setting.getString(iRepository, "eAppServer", "127.0.0.1");
			Port = setting.getInt(iRepository, "eAppPort", new System.Uri(CATServletManager.getURI(iSession, "")).Port);
			URLRoot = setting.getString(iRepository, "eAppURLRoot", "/");
		}

		/// <summary>
		/// The URL of a command's page on that server.
		/// </summary>
		public virtual System.String getURL(System.String iCommand)
		{
			System.String root = (URLRoot != null) ? URLRoot.TrimEnd('/') : "";
			return "http://" + Server + (Port != 0 ? ":" + Port : "") + root + "/html/" + iCommand;
		}
	}
}
