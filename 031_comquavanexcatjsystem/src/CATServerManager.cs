/*
 * Keeps one server object per environment and name in a static two-level table. On a miss it reads
 * resources/servers.properties under CATInstallPath, maps the name to a class and creates it. The
 * whole lookup runs under one lock, so each environment and name yields a single instance.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The servers of an environment by name, from resources/servers.properties
	/// ("name = full.Class.Name"): one instance per environment, created on first use, with the
	/// environment when the class takes one.
	/// </summary>
	public class CATServerManager
	{
		public const System.String SERVERS = "resources/servers.properties";

		private static java.util.Hashtable _servers = new java.util.Hashtable();

		public static System.Object getServer(CATEnvironment iEnv, System.String iName)
		{
			lock (_servers)
			{
				java.util.Hashtable servers = (java.util.Hashtable) _servers.get(iEnv);
				if (servers == null)
				{
					servers = new java.util.Hashtable();
					_servers.put(iEnv, servers);
				}
				System.Object server = servers.get(iName);
				if (server != null)
					return server;
				// The file is read again on each miss; without it the table stays empty and the
				// lookup ends in the error below.
				java.util.Properties names = new java.util.Properties();
				java.io.File file = CATUtilities.searchFile(iEnv.getValue("CATInstallPath", null), SERVERS);
				if (file != null)
				{
					java.io.InputStream input = new java.io.FileInputStream(file);
					try
					{
						names.load(input);
					}
					finally
					{
						input.close();
					}
				}
				System.String cls = names.getProperty(iName);
				System.Type type = (cls != null) ? java.lang.Class.findType(cls.Trim()) : null;
				if (type == null)
					throw new CATError("CATServerManager", "No server " + iName);
				// Only a public constructor taking CATEnvironment is found here; otherwise the
				// parameterless one is used.
				server = (type.GetConstructor(new System.Type[] { typeof(CATEnvironment) }) != null) ? System.Activator.CreateInstance(type, iEnv) : System.Activator.CreateInstance(type);
				servers.put(iName, server);
				return server;
			}
		}
	}
}
