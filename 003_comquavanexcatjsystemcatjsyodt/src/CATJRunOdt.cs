using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsyodt
{
	/// <summary>
	/// The ODT runner, as the generated ODT scripts call it:
	/// CATJRunOdt [-DODTEnv=A,B] [-DdatabaseName=..] [-Duser=..] [-Dname=value...] &lt;class&gt; &lt;args&gt;.
	/// It makes the ODT's session (the user given, else the one running it; the PO of
	/// $ADL_ODT_TMP/po.xml when there is one), runs the init services named by ODTEnv, creates the
	/// CATIOdt class and runs it with the args, and exits with its result. The -D values are the
	/// ODT's properties; its files are read from $ADL_ODT_IN (else the current folder) and written
	/// to $ADL_ODT_OUT and $ADL_ODT_TMP (else the temporary folder).
	/// </summary>
	public class CATJRunOdt
	{
		public static void main(System.String[] args)
		{
			java.util.Properties properties = new java.util.Properties();
			int next = 0;
			while (next < args.Length && args[next].StartsWith("-D", StringComparison.Ordinal))
			{
				System.String definition = args[next++].Substring(2);
				int equal = definition.IndexOf('=');
				properties.setProperty(equal > 0 ? definition.Substring(0, equal) : definition, equal > 0 ? definition.Substring(equal + 1) : "");
			}
			if (next >= args.Length)
			{
				java.lang.System.err.println("usage: CATJRunOdt [-DODTEnv=A,B] [-DdatabaseName=..] [-Duser=..] <class> <args>");
				java.lang.System.exit(CATIOdt.RC_MISSING_ARG);
			}
			System.String odtClass = args[next++];
			System.String[] odtArgs = new System.String[args.Length - next];
			System.Array.Copy(args, next, odtArgs, 0, odtArgs.Length);
			int rc;
			try
			{
				rc = run(odtClass, odtArgs, properties);
			}
			catch (System.Exception e)
			{
				java.lang.System.err.println("ODT " + odtClass + " failed: " + e);
				rc = CATIOdt.RC_INTERNAL_ERROR;
			}
			java.lang.System.@out.println("ODT " + odtClass + " return code: " + rc);
			java.lang.System.exit(rc);
		}

		private static int run(System.String iClass, System.String[] iArgs, java.util.Properties iProperties)
		{
			CATEnvironment env = new CATEnvironment();
			CATSession session = new CATSession(iProperties.getProperty("user", System.Environment.UserName), env);
			Support support = new Support(iClass, session, iProperties);
			java.io.File po = new java.io.File(support.getArea("ADL_ODT_TMP"), "po.xml");
			if (po.isFile())
				session.getPO().switchODTMode(po.getPath(), env);
			System.String services = iProperties.getProperty("ODTEnv");
			if (services != null && services.Length > 0)
			{
				CATOdtInitManager manager = (CATOdtInitManager) CATServerManager.getServer(env, "CATJsyOdtInit");
				java.util.StringTokenizer names = new java.util.StringTokenizer(services, ",");
				while (names.hasMoreTokens())
					manager.init(names.nextToken().Trim(), support);
			}
			System.Type type = java.lang.Class.findType(iClass);
			if (type == null || !typeof(CATIOdt).IsAssignableFrom(type))
			{
				java.lang.System.err.println("CATJRunOdt: " + iClass + " is no ODT (CATIOdt) class");
				return CATIOdt.RC_MISSING_ARG;
			}
			support.printTitle("ODT " + iClass + " " + System.String.Join(" ", iArgs));
			return ((CATIOdt) System.Activator.CreateInstance(type)).runOdt(support, iArgs);
		}

		/// <summary>
		/// What an ODT run by the runner has: its session, properties, traces and file areas.
		/// </summary>
		[JavaInterfaces("1;com/quavanex/catjsystem/catjsyodt/CATIOdtSupport;")]
		private class Support : CATIOdtSupport
		{
			private System.String _name;
			private CATSession _session;
			private java.util.Properties _properties;

			public Support(System.String iName, CATSession iSession, java.util.Properties iProperties)
			{
				_name = iName;
				_session = iSession;
				_properties = iProperties;
			}

			/// <summary>
			/// The folder of a file area: the environment value, else the current folder for the
			/// input and the temporary folder for the others.
			/// </summary>
			public System.String getArea(System.String iVariable)
			{
				System.String folder = System.Environment.GetEnvironmentVariable(iVariable);
				if (folder != null && folder.Length > 0)
					return folder;
				return iVariable.Equals("ADL_ODT_IN") ? "." : System.IO.Path.GetTempPath();
			}

			public virtual System.String getOdtName() { return _name; }
			public virtual System.String getProperty(System.String iName) { return _properties.getProperty(iName); }
			public virtual System.String getenv(System.String iVarName) { return System.Environment.GetEnvironmentVariable(iVarName); }
			public virtual CATSession getSession() { return _session; }
			public virtual int getMode() { return CATIOdtSupport.LOCAL_MODE; }
			public virtual void activateTrace(System.String iTraceName) { CATTrace.getTrace(iTraceName).activate(true); }
			public virtual void printTrace(System.String iMessage) { java.lang.System.@out.println(iMessage); }
			public virtual void printTitle(System.String iMessage) { CATTools.printFramed(iMessage, true, true); }

			public virtual void printStack(System.String iMessage, java.lang.Throwable iThrow)
			{
				java.lang.System.@out.println(iMessage);
				if (iThrow != null)
					java.lang.System.@out.println(CATTools.getStack(iThrow));
			}

			public virtual java.io.InputStream readOdtInFile(System.String iFileName) { return new java.io.FileInputStream(new java.io.File(getArea("ADL_ODT_IN"), iFileName)); }
			public virtual java.io.OutputStream writeOdtOutFile(System.String iFileName) { return new java.io.FileOutputStream(new java.io.File(getArea("ADL_ODT_OUT"), iFileName)); }
			public virtual java.io.InputStream readOdtTmpFile(System.String iFileName) { return new java.io.FileInputStream(new java.io.File(getArea("ADL_ODT_TMP"), iFileName)); }
			public virtual java.io.OutputStream writeOdtTmpFile(System.String iFileName) { return new java.io.FileOutputStream(new java.io.File(getArea("ADL_ODT_TMP"), iFileName)); }
		}
	}
}
