/*
 * Resolves the URIs of schema documents for the .NET XML reader, and finds local files that may
 * sit under other install directories. ResolveUri combines the relative URI with the caller's
 * base, or with the base given at construction when the caller passes none. For file URIs it
 * passes the local path through getFileInConcatenation. That method returns the path if the file
 * exists. Otherwise it rebuilds the path under each directory listed in the CATInstallPath value
 * of the current environment and takes the first one that exists. If none exists, it throws
 * IllegalStateException.
 */
using System;
using System.Collections;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.frontend;
using com.quavanex.catjwsinfra.catjwsitools;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;
using System.IO;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Schema;
using System.Web.Services;
using javax.xml.@namespace;



namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl
{
// JSL Java Entity

	public class SchemaResolver:System.Xml.XmlUrlResolver
	{
		[JavaFlags(0)]
		public System.Uri _baseUri;
		[JavaFlags(24)]
		public static readonly com.quavanex.catjsystem.CATTrace _trace = com.quavanex.catjsystem.CATTrace.getTrace("CATJWSDLMsImpl_Trace");
		
		public SchemaResolver(System.Uri baseUri)
		{
			// Used only when ResolveUri receives a null baseUri.
			_baseUri = baseUri;
		}
		
		public override System.Uri ResolveUri(System.Uri baseUri, System.String relativeUri)
		{
			// The call is printed without a newline, and the result is appended at the end of the
			// method, so each resolution gives one trace line.
			if (_trace.isActivated())
				java.lang.System.@out.print("ResolveUri(" + baseUri + ", " + relativeUri + ")");
			System.Uri ret = null;
			if (baseUri == null)
				ret = new System.Uri(_baseUri, relativeUri);
			else if (StringImpl.equals(baseUri.Scheme, "file"))
			{
                // AbsolutePath gives a forward-slash path, and getFileInConcatenation compares
                // paths with the platform's separator, so the slashes are swapped before the call.
                string localpath = new System.Uri(baseUri, relativeUri).AbsolutePath;
                ret = new System.Uri(getFileInConcatenation(localpath.Replace('/', System.IO.Path.DirectorySeparatorChar)));
			}
			else
				ret = new System.Uri(baseUri, relativeUri);
			if (_trace.isActivated())
				java.lang.System.@out.println(" = " + ret);
			return ret;
		}
		
		public static string getFileInConcatenation(string path)
		{
			string pathReturn = null;
			if (System.IO.File.Exists(path))
				pathReturn = path;
			else
			{
				CATEnvironment env = null;

                CATSession session = CATSession.getCurrentSession();
                if (session != null)
                    env = session.getEnv();
                else
                    env = CATServiceUtilities.getInstance().getCurrentEnvironment();

                // The environment comes from the current session if there is one, otherwise from
                // the service utilities.
                string key = "CATInstallPath";
				java.util.List installPaths = new java.util.ArrayList();
				string installpath = null;
				if (env != null)
				{
					// The value is split with the separator string ";" plus the platform path
					// separator, giving the install directories in their configured order.
					installPaths = MainUtils.split(env.getValue(key, null), ";" + java.io.File.pathSeparator);
					if (installPaths.size() > 0)
					{
						string first = (string)installPaths.get(0);
						// Example on Windows: first install path "C:\inst\B20" gives suffixdir
						// "B20". For path "D:\x\B20\code\a.xsd", the last "B20" is at index 5, so
						// the substring starts at 5+1+3=9 and gives "code\a.xsd". The +1 skips the
						// separator after suffixdir.
						int it_indexOf = StringImpl.lastIndexOf(first, System.IO.Path.DirectorySeparatorChar.ToString());
						if (it_indexOf >= 0)
						{
							string suffixdir = StringImpl.substring(first, it_indexOf + 1);
							it_indexOf = StringImpl.lastIndexOf(path, suffixdir);
							if (it_indexOf >= 0)
								installpath = StringImpl.substring(path, it_indexOf + 1 + StringImpl.length(suffixdir));
						}
					}

				}
				if (installpath != null)
				{
					// Each install directory is tried in list order, and the first existing file
					// wins. In the example above, "C:\inst\B20\code\a.xsd" is tried first.
					for (int i = 0, size = installPaths.size(); i < size; i++)
					{
						string fullpath = ((string)installPaths.get(i)) + System.IO.Path.DirectorySeparatorChar + installpath;
						if (System.IO.File.Exists(fullpath))
						{
							pathReturn = fullpath;
							break;
						}
					}
				}
			}
			// Reached when the path does not exist and no install directory holds the relative
			// tail. This includes the case where no tail could be cut out of the path.
			if (pathReturn == null)
				throw new java.lang.IllegalStateException("Unable to find file " + path);
			return pathReturn;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
