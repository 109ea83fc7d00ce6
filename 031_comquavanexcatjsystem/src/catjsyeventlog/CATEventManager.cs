using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsyeventlog
{
	/// <summary>
	/// The event log of the portal: one manager for the environments of a name (every session of
	/// the portal shares it).
	/// </summary>
	public class CATEventManager
	{
		private static java.util.Hashtable _managers = new java.util.Hashtable();

		public static CATEventManagerImpl getImpl(CATEnvironment iEnv)
		{
			lock (_managers)
			{
				CATEventManagerImpl manager = (CATEventManagerImpl) _managers.get(iEnv.getName());
				if (manager == null)
				{
					manager = new CATEventManagerImpl(iEnv);
					_managers.put(iEnv.getName(), manager);
				}
				return manager;
			}
		}

		/// <summary>
		/// The thematic of that name of the environment's event log, made when it has none yet.
		/// </summary>
		public static CATEventThematics getThematics(CATEnvironment iEnv, System.String iName)
		{
			return getImpl(iEnv).getThematics(iName);
		}

		/// <summary>
		/// The manager logging to that connection (its URL); null when none does.
		/// </summary>
		internal static CATEventManagerImpl getImplOfConnection(System.String iConnectionName)
		{
			lock (_managers)
			{
				for (java.util.Enumeration e = _managers.elements(); e.hasMoreElements(); )
				{
					CATEventManagerImpl manager = (CATEventManagerImpl) e.nextElement();
					if (iConnectionName != null && iConnectionName.Equals(manager.getConnectionName()))
						return manager;
				}
				return null;
			}
		}
	}
}
