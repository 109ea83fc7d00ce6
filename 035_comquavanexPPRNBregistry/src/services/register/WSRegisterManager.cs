using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.exception;

namespace com.quavanex.PPRNBregistry.services.register
{
	/// <summary>
	/// The registry of the navigator and, per session, the adapters started in it.
	/// The registry is every resources/registry/*.properties file under CATInstallPath (one per
	/// part, read once, in name order): "key = full.Class.Name" lines. An adapter's classes are
	/// under "&lt;Adapter&gt;.&lt;Role&gt;" (WebService, TreeWalker, QueryResultModel, CriteriaModel,
	/// ObjectNameModel, IconModel, DocumentFileOpenModel, Convertor, TranslateService); an action's
	/// under "Action.&lt;Name&gt;.Adapter" and "Action.&lt;Name&gt;.Controller"; a service under
	/// "Service.&lt;Name&gt;"; the icon of a type under "Icon.&lt;type&gt;".
	/// An adapter is started in a session when its web service gave the session a token.
	/// </summary>
	public class WSRegisterManager
	{
		public const System.String REGISTRY_FOLDER = "resources/registry";
		private const System.String PROPERTY = "WSRegisterManager";

		private static java.util.Properties _registry;
		private static java.util.Hashtable _instances = new java.util.Hashtable();

		private java.util.Hashtable _tokens = new java.util.Hashtable();

		public WSRegisterManager()
		{
		}

		/// <summary>
		/// The manager of the session, made on first use.
		/// </summary>
		public static WSRegisterManager getRegisterManager(CATSession iSession)
		{
			lock (iSession)
			{
				WSRegisterManager manager = (WSRegisterManager) iSession.getProperty(PROPERTY);
				if (manager == null)
				{
					manager = new WSRegisterManager();
					iSession.setProperty(PROPERTY, manager);
				}
				return manager;
			}
		}

		/// <summary>
		/// All the registrations of the parts.
		/// </summary>
		public static java.util.Properties getRegistry()
		{
			lock (typeof(WSRegisterManager))
			{
				if (_registry == null)
				{
					java.util.Properties registry = new java.util.Properties();
					java.io.File[] files = CATUtilities.searchFiles(CATSession.getCurrentSession().getEnv().getValue("CATInstallPath", null), REGISTRY_FOLDER, ".properties");
					for (int i = 0; i < files.Length; i++)
					{
						java.io.InputStream input = new java.io.FileInputStream(files[i]);
						try
						{
							registry.load(input);
						}
						finally
						{
							input.close();
						}
					}
					_registry = registry;
				}
				return _registry;
			}
		}

		/// <summary>
		/// The value registered under that key; null when none is.
		/// </summary>
		public static System.String getRegistryValue(System.String iKey)
		{
			System.String value = getRegistry().getProperty(iKey);
			return (value != null) ? value.Trim() : null;
		}

		/// <summary>
		/// The registered keys that start with the prefix and end with the suffix, in name order.
		/// </summary>
		public static System.String[] getRegistryKeys(System.String iPrefix, System.String iSuffix)
		{
			java.util.Vector keys = new java.util.Vector();
			for (java.util.Enumeration e = getRegistry().propertyNames(); e.hasMoreElements(); )
			{
				System.String key = (System.String) e.nextElement();
				if (key.StartsWith(iPrefix, StringComparison.Ordinal) && key.EndsWith(iSuffix, StringComparison.Ordinal))
					keys.addElement(key);
			}
			CATUtilities.sort(keys);
			System.String[] result = new System.String[keys.size()];
			keys.copyInto(result);
			return result;
		}

		/// <summary>
		/// The one instance of the class registered under that key; null when none is registered.
		/// </summary>
		public static System.Object getRegisteredInstance(System.String iKey)
		{
			System.String className = getRegistryValue(iKey);
			if (className == null)
				return null;
			lock (_instances)
			{
				System.Object instance = _instances.get(className);
				if (instance == null)
				{
					instance = java.lang.Class.forName(className).newInstance();
					_instances.put(className, instance);
				}
				return instance;
			}
		}

		/// <summary>
		/// The name of the web service of the adapter, as CATServiceManager finds it.
		/// </summary>
		public virtual System.String getWebServiceForAdapter(System.String iAdapter)
		{
			return getRegistryValue(iAdapter + ".WebService");
		}

		public virtual System.String getWebServiceForAdapter(CATSession iSession, System.String iAdapter)
		{
			return getWebServiceForAdapter(iAdapter);
		}

		/// <summary>
		/// The class name of the tree walker of the adapter.
		/// </summary>
		public virtual System.String getTreeWalkerForAdapter(CATSession iSession, System.String iAdapter)
		{
			return getRegistryValue(iAdapter + ".TreeWalker");
		}

		public virtual SessionToken getSessionToken(System.String iAdapter)
		{
			return (iAdapter != null) ? (SessionToken) _tokens.get(iAdapter) : null;
		}

		/// <summary>
		/// Keeps the token the adapter's web service gave at logon; null forgets it.
		/// </summary>
		public virtual void setSessionToken(System.String iAdapter, SessionToken iToken)
		{
			if (iToken == null)
				_tokens.remove(iAdapter);
			else
				_tokens.put(iAdapter, iToken);
		}

		/// <summary>
		/// Whether the adapter was logged on in this session; an adapter with no web service
		/// registered is an error.
		/// </summary>
		public virtual bool isAdapterStarted(System.String iAdapter)
		{
			if (getWebServiceForAdapter(iAdapter) == null)
				throw new CATPPRCtrlError(new java.lang.Exception("No web service is registered for the adapter " + iAdapter), "PPRNBregistry", "unknown_adapter");
			return getSessionToken(iAdapter) != null;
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
