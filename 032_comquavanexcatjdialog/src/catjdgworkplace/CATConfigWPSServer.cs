using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	/// <summary>
	/// The WebSphere Portal Server the generated workplaces are for: its host, the folder of its
	/// tools (bin path) and its administrator's user and password, which the deployment script
	/// the builder writes uses; the builder itself contacts no server.
	/// </summary>
	public class CATConfigWPSServer
	{
		public System.String Server = "";
		public System.String UsrAdmin = "";
		public System.String PwdAdmin = "";
		private System.String _binPath = "";

		public CATConfigWPSServer()
		{
		}

		public virtual System.String getBinPath()
		{
			return _binPath;
		}

		public virtual void setBinPath(System.String iPath)
		{
			_binPath = (iPath != null) ? iPath : "";
		}
	}
}
