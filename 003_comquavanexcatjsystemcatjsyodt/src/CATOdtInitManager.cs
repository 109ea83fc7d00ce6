using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsyodt
{
	/// <summary>
	/// The server "CATJsyOdtInit" of an environment: the init services an ODT may ask for
	/// (-DODTEnv=A,B), named in resources/odt/InitServices.properties (name = full.Class.Name of a
	/// CATIOdtInitService); a service's description is the message "&lt;name&gt;.Description" of the
	/// CATJsyOdtInit catalog.
	/// </summary>
	public class CATOdtInitManager
	{
		public const System.String SERVICES = "resources/odt/InitServices.properties";

		private CATEnvironment _env;
		private java.util.Properties _services = new java.util.Properties();

		public CATOdtInitManager(CATEnvironment iEnv)
		{
			_env = iEnv;
			java.io.File file = CATUtilities.searchFile(iEnv.getValue("CATInstallPath", null), SERVICES);
			if (file == null)
				return;
			java.io.InputStream input = new java.io.FileInputStream(file);
			try
			{
				_services.load(input);
			}
			finally
			{
				input.close();
			}
		}

		public virtual System.String[] getInitServiceNames()
		{
			java.util.Vector names = new java.util.Vector();
			for (java.util.Enumeration e = _services.keys(); e.hasMoreElements(); )
				names.addElement(e.nextElement());
			CATUtilities.sort(names);
			System.String[] result = new System.String[names.size()];
			names.copyInto(result);
			return result;
		}

		public virtual System.String getInitServiceDescription(System.String iName)
		{
			return new CATMessageCatalog(_env).getCatalog("CATJsyOdtInit").getProperty(iName + ".Description");
		}

		/// <summary>
		/// Runs the init service of that name for the ODT.
		/// </summary>
		public virtual void init(System.String iName, CATIOdtSupport iSupport)
		{
			System.String cls = _services.getProperty(iName);
			System.Type type = (cls != null) ? java.lang.Class.findType(cls.Trim()) : null;
			if (type == null)
				throw new CATError("CATJsyOdtInit", "No ODT init service " + iName);
			((CATIOdtInitService) System.Activator.CreateInstance(type)).init(iName, iSupport);
		}
	}
}
