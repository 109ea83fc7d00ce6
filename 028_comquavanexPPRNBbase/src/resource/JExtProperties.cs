using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.resource
{
	/// <summary>
	/// Properties read from a file of the portal's resources (a path under resources/, found under
	/// CATInstallPath), over default properties.
	/// </summary>
	public class JExtProperties : java.util.Properties
	{
		public JExtProperties(System.String iPath, java.util.Properties iDefaults) : base(iDefaults)
		{
			java.io.File file = CATUtilities.searchFile(CATSession.getCurrentSession().getEnv().getValue("CATInstallPath", null), "resources/" + iPath);
			if (file == null)
				throw new java.io.FileNotFoundException("resources/" + iPath);
			java.io.InputStream input = new java.io.FileInputStream(file);
			try
			{
				load(input);
			}
			finally
			{
				input.close();
			}
		}
	}
}
