using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyhttp;
using com.quavanex.catjsystem.catjsyipc;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjwsinfra;
using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;
using System;
using com.quavanex.plmsecssobase;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.io;
using java.net;
using java.util;
using java.lang;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{

    using System;

    /// <summary>Default Implementation of the <code>SSOIServer</code> interface. This implementation
	/// to retrieve the SSO credential of the calling user from the back-end
	/// server identity repository. The repository is an instance discovered
	/// using the <code>SSORepositoryFactory</code>.</summary>
	public partial class SSOServerImpl : SSOIServer, SSOIServerAdmin, ISerializable, IDeserializable
	{
		/// <summary>
		/// The host name obtained from SecuritySSOClientLogProvider, passed to the repository init.
		/// </summary>
		private System.String _serverName;
		private static CATIMonitor mon;
		/// <summary>
		/// Stays null when the factory finds no repository or init returns non-zero. Every
		/// repository-backed method then throws CATServiceException.
		/// </summary>
		private DirectoryAccessInterface _repo;
		private System.String _currentUser;
		/// <summary>
		/// These are shared by all instances. The shown code fills them on first use and never
		/// clears them.
		/// </summary>
		private static System.String[] _internalRegisteredApplication;
		private static java.util.Hashtable _internalCredentialDescrTable;
		/// <summary>
		/// For this application type, getUserCredentials returns the session token instead of
		/// querying the repository.
		/// </summary>
		private const System.String SSO_SERVER = "SSO_Server_Application";

	/// <summary>Default constructor instantiate the repository implementation</summary>
		public SSOServerImpl()
		{
			int initSrv;

			_repo = null;
			_currentUser = "";

			if (mon.isTracing(com.quavanex.catjsystem.catjsymonitor.CATIMonitor.TRACE_LEVEL1))
				mon.traceText("SSOServer Default Implementation Started");
			// WARNING: The current session MUST be known
			// The CATEnv used corresponds to the
			// INSTALL/CATEnv/CAT**.**.***.&arch.include
			// (Unix version Version 5 Release 3 -> INSTALL/CATEnv/V5R3.efix)
			// This file is expected to have a CATInstallPath line with the server
			// installation root path (/u/myname/intel_a) which is also the place where contained
			// the directories.

			CATSession session = CATSession.getCurrentSession();
			// CATInstallPath is the installation root. An empty string is used when the session
			// environment does not define it.
			string envName = session.getEnv().getValue("CATInstallPath", "");

			SSORepositoryFactory fact2 = new SSORepositoryFactory(envName);
			_repo = fact2.getSSORepository();
			// Only a repository implementing SSOIServerRepository is initialised. Any other
			// DirectoryAccessInterface is kept, but every method below then throws the "doesn't
			// implements" error.
			if (_repo != null && _repo is SSOIServerRepository)
			{
				_serverName = SecuritySSOClientLogProvider.getHostInformation();

				try
				{
					initSrv = ((SSOIServerRepository)_repo).init(_serverName);
					// A non-zero init result discards the repository, so later calls report it as
					// not implemented.
					if (initSrv != 0)
					{
						_repo = null;
						if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
							mon.traceText("SSOServer Repository : initialisation FAILED");
					}
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText("SSOServer Repository : initialisation SUCCESS");
				}
				catch (DirectoryAccessException ex)
				{
					// On DirectoryAccessException during init the exception is only traced, and
					// _repo keeps the factory's instance.
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(ex.getMessage());
				}
			}
		}



		/// <summary>Method to return the dns hostname information</summary>
	/// <returns>The information as a java.lang.String</returns>
	private System.String getHostInformation()
	{
		try
		{
			// When the local host name cannot be resolved, an empty string is returned instead of
			// an exception.
			System.String hostName = InetAddress.getLocalHost().getHostName();
			return hostName;
		}
		catch (UnknownHostException ex)
		{
			return "";
		}
	}



	/// <summary>Gets internal common registered applications.</summary>
	private System.String[] getInternalRegisteredApplication()
	{
		if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
			mon.traceText("Getting registered Applications");

		// The list is built once per process from the files found under the install root and then
		// reused. A credentialSet file added later is not picked up by this cache.
		if (_internalRegisteredApplication == null)
		{

			CATSession session = CATSession.getCurrentSession();
			System.String envName = session.getEnv().getValue("CATInstallPath", "");

			// Found to credentialSet file
			java.io.File[] appList = CATUtilities.searchFiles(envName, "resources" +
				System.IO.Path.DirectorySeparatorChar + "credentials" + System.IO.Path.DirectorySeparatorChar, "credentialSet");
			// The array has one entry per file found. When no file matches, it is empty rather
			// than null, so callers can loop over it directly.
			System.String[] registeredApplication = new System.String[appList.Length];
			for (int i = 0; i < appList.Length; i++)
			{
				// The file name is cut at its first dot. For example, "LDAP.credentialSet" gives
				// "LDAP", and "My.App.credentialSet" gives "My".
				registeredApplication[i] = appList[i].getName();
				// Copy until .
				registeredApplication[i] = registeredApplication[i].Substring(0, registeredApplication[i].IndexOf('.'));
				// Add file name withtout ext
				if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
					mon.traceText(registeredApplication[i]);
			}

			_internalRegisteredApplication = registeredApplication;

		}
		return _internalRegisteredApplication;
	}


	/// <param name="iApplication">iApplication</param>
	private SSOCredentialDescriptor[] getInternalCredentialDescriptor(System.String iApplication)
	{
		SSOCredentialDescriptor[] credentialDescriptor = null;
		// First Try to Get Credential Descriptors from internal Hashtable
		credentialDescriptor =
			(SSOCredentialDescriptor[])_internalCredentialDescrTable.get(iApplication);

		// The cache is keyed by application name. The parsed result is stored even when it is
		// empty, so a given application's file is parsed once per process and later edits to it
		// are not seen.
		if (credentialDescriptor == null)
		{
			// Try To Get Credential Descriptors from credentialSetFiles
			SSOCredentialSetParser file = new SSOCredentialSetParser();
			CATSession session = CATSession.getCurrentSession();
			System.String envName = session.getEnv().getValue("CATInstallPath", "");
			// The file is looked up as resources/credentials/<application>.credentialSet under the
			// install root.
			java.io.File credentialSet = CATUtilities.searchFile(envName,
				"resources" + System.IO.Path.DirectorySeparatorChar +
				"credentials" + System.IO.Path.DirectorySeparatorChar +
				iApplication +
				".credentialSet");
			file.loadCredentials(credentialSet);
			credentialDescriptor = file.getAllDescriptors();

			_internalCredentialDescrTable.put(iApplication, credentialDescriptor);
		}
		return credentialDescriptor;
	}


	// implementation of the ISerializable method deserialize
	/// <param name="stream">stream</param>
	/// <exception cref="com.quavanex.catjsystem.catjsyhttp.TransportException">
	/// If something goes wrong during the deserialization.
	///</exception>
	public virtual void deserialize(java.io.InputStream stream)
	{
		// No charset is given, so the reader uses the platform default encoding.
		java.io.Reader reader = new java.io.InputStreamReader(stream);
		XmlElement root = (XmlElement)
			XmlElement.xmlApplication.readXmlStream(reader);
		// Only a root tag "SSOUser" sets the current user. Any other root leaves the previous
		// value in place.
		if (root.getTag().Equals("SSOUser"))
			_currentUser = root.getContent();
	}


	// implementation of the ISerializable method serialize
	/// <param name="stream">stream</param>
	/// <exception cref="com.quavanex.catjsystem.catjsyhttp.TransportException">
	/// If something goes wrong during the serialization.
	///</exception>
	public virtual void serialize(java.io.OutputStream stream)
	{
	}



	/// <summary>Gets LTPA token for sso</summary>
	private System.String getLtpaToken()
	{
		CATSession session = CATSession.getCurrentSession();
		// Cookies stored as a regular session property are checked before volatile ones.
		CATCookie[] cookies = (CATCookie[])session.getProperty("CATCookies");
		if (cookies == null)
			cookies = (CATCookie[])session.getVolatileProperty("CATCookies");

		if (cookies != null)
			for (int i = 0; i < cookies.Length; i++)
			{
				// The first cookie named exactly "LtpaToken" wins. For value "abc", domain "d" and
				// no path, the result is "LtpaToken=abc;Domain=d;Path=/".
				if (cookies[i].getName().Equals("LtpaToken"))
				{
					// Replace the header token by proper cookies information
					System.String token = "LtpaToken=" + cookies[i].getValue();
					if (cookies[i].getDomain() != null)
						token += ";Domain=" + cookies[i].getDomain();
					if (cookies[i].getPath() != null)
						token += ";Path=" + cookies[i].getPath();
					else
						token += ";Path=/";

					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText("LTPAToken retrieved from cookies");

					return token;
				}
			}

		// When no LtpaToken cookie exists, this falls back to the volatile "SSOToken" property,
		// which may be null.
		return (string)session.getVolatileProperty("SSOToken");
	}


	/// <summary>Retrieve the <code>SSOCredentialDescriptor</code> instances of the given
	/// application</summary>
	/// <param name="iApplicationName">Name of application (e.g. Regular, LDAP...)</param>
	/// <returns type="com.quavanex.plmsecssobase.SSOCredentialDescriptor">
	/// Requested descriptors.
	///</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual SSOCredentialDescriptor[] getApplicationDescriptors(System.String iApplicationName)
	{
		if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
			mon.traceText("Asking for SSO Credential Descriptor");

		// Load internal credentials first
		SSOCredentialDescriptor[] descriptors;

			// Descriptors from the internal credentialSet file take precedence. The repository is
			// consulted only when the file yields an empty array, so repository errors and a
			// missing repository surface only for applications without internal descriptors.
			descriptors = getInternalCredentialDescriptor(iApplicationName);

		if (descriptors.Length <= 0)
		{
			if (_repo != null)
			{
				if (_repo is SSOIServerRepository)
				{
					try
					{
						descriptors = ((SSOIServerRepository)_repo).getApplicationDescriptors(iApplicationName);
					}
					catch (DirectoryAccessException e)
					{
						if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
							mon.traceText(e.getMessage());
						throw new CATServiceException(1, e.getMessage());
					}
				}
				else
					throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
			}
			else
				throw new CATServiceException(1, "The SSO repository is not implemented");
		}

		return descriptors;
	}


	/// <summary>Gives the list of the applications the current ODF authenticated user
	/// is authorized to login</summary>
	/// <returns type="java.lang.System.String">
	/// An array of the names of the applications
	///</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual System.String[] getAuthorizedApplications()
	{
		System.String[] applications = getAllRegisteredApplication();
		// A null list yields null, while an empty list yields an empty array.
		if (applications == null)
			return null;

		Vector authorizedApplications = new Vector();
		// isSSOUserAuthorized resolves the authenticated user again on each call. The result keeps
		// the order of getAllRegisteredApplication.
		for (int i = 0; i < applications.Length; i++)
			if (isSSOUserAuthorized(applications[i]))
				authorizedApplications.addElement(applications[i]);

		System.String[] anS3Array = new System.String[authorizedApplications.size()];
		for (int i2 = 0; i2 < authorizedApplications.size(); i2++)
			anS3Array[i2] = (System.String)authorizedApplications.elementAt(i2);

		return anS3Array;
	}



	/// <summary>Retrieve the default instance name for the given application</summary>
	/// <param name="iApplicationName">Name of application (e.g. Regular, LDAP...)</param>
	/// <returns type="java.lang.System.String">Default instance for this application.</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual System.String getDefaultInstanceName(System.String iApplicationName)
	{
		System.String username = getAuthenticatedUsername();
		return getDefaultInstanceNameBySSOUsername(username, iApplicationName);
	}



	/// <summary>Retrieve instance list for the given application
	/// This operation is used during the installation of client and admin tools
	/// The settings is done for all running instance having all security information</summary>
	/// <param name="iApplicationName">Name of application (e.g. Regular, LDAP...)</param>
	/// <returns type="java.lang.System.String">Instance list for this application.</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual System.String[] getUserApplicationInstances(System.String iApplicationName)
	{
		System.String username = getAuthenticatedUsername();
		return getUserApplicationInstancesBySSOUsername(username, iApplicationName);
	}



	/// <summary>Gets credentials according to application name and instance</summary>
	/// <param name="iApplicationTypeName">name of application</param>
	/// <param name="iApplicationInstanceName">the instance name</param>
	/// <returns type="com.quavanex.plmsecssobase.SSOCredential"></returns>
	public virtual com.quavanex.plmsecssobase.SSOCredential[] getUserCredentials(System.String iApplicationTypeName, System.String iApplicationInstanceName)
	{
		System.String username = getAuthenticatedUsername();

		// In Case of SSO_Server Application Token return the LTPAToken
		if (iApplicationTypeName.Equals(SSO_SERVER))
		{
			if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
			{
				mon.traceText("Retrieving SSOToken via String SSO_Server_Application calling getUserCredentials");
				mon.traceText("Asking for LTPAToken");
			}

			// The username should not be null empty
			if (username == null || username.Equals(""))
				username = " "; // space insted of "" to avoid null user name !

			SSOCredential[] sso_ltpa = new SSOCredential[1];
			sso_ltpa[0] = new SSOCredential();
			sso_ltpa[0].setCredentialName("SSOCredential");
			sso_ltpa[0].setCredentialApplicationID("");
			sso_ltpa[0].setOwner(username);
			sso_ltpa[0].setCredentialApplicationType(SSO_SERVER);

			// When neither a cookie nor SSOToken is found, the credential is returned without a
			// value. getSSOToken returns null in that case instead.
			System.String tempStr = getLtpaToken();
			if (tempStr != null)
				sso_ltpa[0].setCredentialValue(tempStr);

			return sso_ltpa;
		}
		else
		{
			if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
				mon.traceText("Retrieving Credentials for any system");
			// Standard interoperation ....
			return getUserCredentialsBySSOUsername(username, iApplicationTypeName, iApplicationInstanceName);
		}
	}


	/// <summary>Test if the user is authorized to connect to the specified application</summary>
	/// <param name="iApplicationName"></param>
	/// <returns type="boolean"></returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual bool isSSOUserAuthorized(System.String iApplicationName)
	{
		System.String username = getAuthenticatedUsername();
		return isSSOUserAuthorizedBySSOUsername(username, iApplicationName);
	}


	/// <summary>Sets the default instance name for the specified application</summary>
	/// <param name="iApplicationName">Application name</param>
	/// <param name="iInstanceName">Instance name</param>
	/// <returns type="int">
	/// 0 if no problem
	/// 1 if user not authorized for the specified application
	/// 2 if instance not registered for the specified application
	/// 3 if unexpected problem
	///</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual int setDefaultInstanceName(System.String iApplicationName, System.String iInstanceName)
	{
		System.String username = getAuthenticatedUsername();
		return setDefaultInstanceNameBySSOUsername(username, iApplicationName, iInstanceName);
	}


	/// <summary>Sets user name and password and LDAP server of a given instance for the given
	/// application and save it</summary>
	/// <param name="iApplicationTypeName">Application name</param>
	/// <param name="iApplicationInstanceName">Instance name</param>
	/// <param name="iCredentials">New credentials</param>
	/// <param name="iDefault">If true set the instance as default for this application</param>
	/// <returns type="int">
	/// 0 if no problem
	/// 1 if user not authorized for the specified instance
	/// 2 if instance not registered for the specified application
	/// 3 if unexpected problem
	///</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual int setUserCredentials(System.String iApplicationTypeName, System.String iApplicationInstanceName, com.quavanex.plmsecssobase.SSOCredential[] iCredentials, bool iDefault)
	{
		System.String username = getAuthenticatedUsername();
		return setUserCredentialsBySSOUsername(username, iApplicationTypeName, iApplicationInstanceName, iCredentials, iDefault);
	}



	/// <summary>Exports credentials for the specified users</summary>
	/// <param name="iUsers">the array of the users you want to export</param>
	/// <returns type="java.lang.String">the XML representation</returns>
	public virtual System.String exportUserCredentials(System.String[] iUsers)
	{
		StringBuffer strBuffer = new StringBuffer();

		strBuffer.append("<?xml version=\"1.0\"?>\n");
		strBuffer.append("<SSOCredentialList>\n");

		// getAllRegisteredApplication throws when no usable repository is present, so the export
		// fails before any user is processed.
		System.String[] applications = getAllRegisteredApplication();

		// iUsers must not be null. Each user costs one repository query per application, plus one
		// per instance.
		for (int i = 0; i < iUsers.Length; i++)
		{
			bool isUserOpen = false;

			for (int k = 0; k < applications.Length; k++)
			{
				bool isApplicationOpen = false;

				// go through applications until we have something to say
				System.String[] instances = getUserApplicationInstancesBySSOUsername(iUsers[i], applications[k]);
				// The User element is opened lazily on the first application that has instances,
				// so users without any instance produce no element at all. The Application element
				// is likewise written only when instances exist.
				if (instances.Length > 0)
				{

					if (!isUserOpen)
					{
						// open a user tag
						strBuffer.append("<User name=\"" + System.Security.SecurityElement.Escape(iUsers[i]) + "\">\n");
						isUserOpen = true;
					}

					if (!isApplicationOpen)
					{
						// open an application tag
						strBuffer.append("<Application name=\"" + System.Security.SecurityElement.Escape(applications[k]) + "\">\n");
						isApplicationOpen = true;
					}
				}


				// just in case we have more than one instance of an application...
				System.String defaultInstance = getDefaultInstanceNameBySSOUsername(iUsers[i], applications[k]);
				for (int j = 0; j < instances.Length; j++)
				{
					// open an instance tag
					if (instances[j].Equals(defaultInstance))
						strBuffer.append("<ApplicationInstance name=\"" + System.Security.SecurityElement.Escape(instances[j]) + "\" default=\"true\">\n");
					else
						strBuffer.append("<ApplicationInstance name=\"" + System.Security.SecurityElement.Escape(instances[j]) + "\">\n");

					// go through credentials and put it in the pot
					SSOCredential[] cred = getUserCredentialsBySSOUsername(iUsers[i], applications[k], instances[j]);
					// Names and values pass through SecurityElement.Escape, which replaces <, >,
					// &, " and ', so arbitrary strings cannot break the XML structure.
					for (int l = 0; l < cred.Length; l++)
						strBuffer.append("<Credential name=\"" + System.Security.SecurityElement.Escape(cred[l].getCredentialName()) + "\">" + System.Security.SecurityElement.Escape(cred[l].getCredentialValue()) + "</Credential>\n");

					// close an instance tag
					strBuffer.append("</ApplicationInstance>\n");
				}
	       
				if (isApplicationOpen) {
					// close an application tag
					strBuffer.append("</Application>\n");
				}
			}

			if (isUserOpen) {
				// close a user tag
				strBuffer.append("</User>\n");
			}
		} // end for users

		strBuffer.append("</SSOCredentialList>\n");
		return strBuffer.ToString();
	}




	/// <summary>Returns the list of all the registered applications for SSO</summary>
	/// <returns type="System.String">An array of the names of the registered applications</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual System.String[] getAllRegisteredApplication()
	{
		if (_repo != null)
		{
			// The Hashtable is used as a set, so a name present both in the internal files and in
			// the repository appears once. The returned order follows Hashtable enumeration, not
			// file or repository order.
			Hashtable aHash = new Hashtable();

			// Retrieve common application registered
			//commonRegisteredApplication are the names of the file .CredentialSet in the directory resources/credential
			System.String[] commonRegisteredApplication = getInternalRegisteredApplication();

			// Internal names are added first. A repository entry with the same name only
			// overwrites the empty placeholder value.
			if (commonRegisteredApplication != null)
				for (int i = 0; i < commonRegisteredApplication.Length; i++)
					aHash.put(commonRegisteredApplication[i], "");

			// Add Application defined in the repository (PortalServerDependentEntityRegistration for Example)
			if (_repo is SSOIServerRepository)
			{
				try
				{
					System.String[] applicationList = ((SSOIServerRepository)_repo).getAllRegisteredApplication();
					if (applicationList != null)
						for (int i = 0; i < applicationList.Length; i++)
							aHash.put(applicationList[i], "");

					// Copy in Right Array
					java.util.Enumeration list = aHash.keys();

					// The array is sized from the key count, and the enumeration yields exactly
					// that many keys, so count stays within bounds.
					System.String[] enumeration = new System.String[aHash.size()];
					int count = 0;
					while (list.hasMoreElements())
					{
						enumeration[count] = (System.String)list.nextElement();
						count++;
					}

					return enumeration;         // all registered application

				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository is not implemented");
	}


	/// <summary>Returns the list of all the users present in the repository.</summary>
	/// <returns type="System.String">An array of the names of the registered users</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual System.String[] getAllSSOUsers()
	{
		if (_repo != null)
		{
			if (_repo is SSOIServerRepository)
			{
				try
				{
					return ((SSOIServerRepository)_repo).getAllSSOUsers();
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}

			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository is not implemented");
	}





	/// <summary>Returns the name of the default instance for a SSO user and an application</summary>
	/// <param name="iUser">the SSO user name</param>
	/// <param name="iApplicationName">the name of the application</param>
	/// <returns type="java.lang.System.String">the name of the instance</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method
	/// and exception is thrown.
	///</exception>
	public virtual System.String getDefaultInstanceNameBySSOUsername(System.String iUser, System.String iApplicationName)
	{
		if (_repo != null)
		{
			if (_repo is SSOIServerRepository)
			{
				try
				{
					return ((SSOIServerRepository)_repo).getDefaultInstanceName(iUser, iApplicationName);
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository is not implemented");
	}

	/// <summary>Retrieve instance list for the given application for a given SSO user
	/// This operation is used during the installation of client and admin tools
	/// The settings is done for all running instance having all security information</summary>
	/// <param name="iApplicationName">Name of application (e.g. Regular, LDAP...)</param>
	/// <returns type="System.String">Instance list for this application.</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual System.String[] getUserApplicationInstancesBySSOUsername(System.String iUser, System.String iApplicationName)
	{
		if (_repo != null)
		{
			if (_repo is SSOIServerRepository)
			{
				try
				{
					return ((SSOIServerRepository)_repo).getUserApplicationInstances(iUser, iApplicationName);
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository is not implemented");
	}


	/// <summary>Returns the credentials associated to a SSO user, an application and a particular instance</summary>
	/// <param name="iUser">the SSO user name</param>
	/// <param name="iApplication">the application name</param>
	/// <param name="iInstanceName">the instance name</param>
	/// <returns type="com.quavanex.plmsecssobase.SSOCredential">a list of SSO credentials</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual com.quavanex.plmsecssobase.SSOCredential[] getUserCredentialsBySSOUsername(System.String iUser, System.String iApplication, System.String iInstanceName)
	{
		if (_repo != null)
		{
			if (_repo is SSOIServerRepository)
			{
				try
				{
					// A null or empty instance name means the user's default instance. That lookup
					// throws CATServiceException itself, so it is not caught by the handler below.
					if (iInstanceName == null || iInstanceName.Equals(""))
						iInstanceName = getDefaultInstanceNameBySSOUsername(iUser, iApplication);

					return ((SSOIServerRepository)_repo).getUserCredentials(iUser, iApplication, iInstanceName);
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository is not implemented");
	}






	/// <summary>Sets the default instance name for the specified application</summary>
	/// <param name="iUser">the SSO user name</param>
	/// <param name="iApplicationName">Application name</param>
	/// <param name="iInstanceName">Instance name</param>
	/// <returns type="int">
	///  0 if no problem
	///  1 if . user not authorized for the specified application
	///  2 if instance not registered for the specified application
	///  3 if unexpected problem
	///</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual int setDefaultInstanceNameBySSOUsername(System.String iUser, System.String iApplicationName, System.String iInstanceName)
	{
		System.Int32 returnCode;

		if (_repo != null)
		{
			if (_repo is SSOIServerRepository)
			{
				try
				{
					((SSOIServerRepository)_repo).setDefaultInstanceName(iUser, iApplicationName, iInstanceName);
					((SSOIServerRepository)_repo).save();
					returnCode = 0;
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");

		// In this code a failure raises CATServiceException. The only value returned is 0.
		return returnCode;
	}



	/// <summary>Sets user name and password and LDAP server of a given instance for the given
	/// application for a SSO user and save it</summary>
	/// <param name="iUser">the SSO user name</param>
	/// <param name="iApplication">Application name</param>
	/// <param name="iInstanceName">Instance name</param>
	/// <param name="iValues">New credentials</param>
	/// <param name="iDefault">If true set the instance as default for this application</param>
	/// <returns type="int">
	///  0 if no problem
	///  1 if . user not authorized for the specified instance
	///  2 if instance not registered for the specified application
	///  3 if unexpected problem
	///</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual int setUserCredentialsBySSOUsername(System.String iUser, System.String iApplication, System.String iInstanceName, com.quavanex.plmsecssobase.SSOCredential[] iValues, bool iDefault)
	{
		System.Int32 returnCode;

		if (_repo != null)
		{
			if (_repo is SSOIServerRepository)
			{
				try
				{
					((SSOIServerRepository)_repo).setUserCredentials(iUser, iApplication, iInstanceName, iValues);
					((SSOIServerRepository)_repo).save();
					// Credentials are saved before the default instance is set. If setting the
					// default throws, the new credentials are already saved and the caller still
					// receives a CATServiceException.
					if (iDefault)
						returnCode = setDefaultInstanceNameBySSOUsername(iUser, iApplication, iInstanceName);
					else
						returnCode = 0;
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");

		// The result is either 0 or the code from setDefaultInstanceNameBySSOUsername, and in this
		// code both are 0.
		return returnCode;
	}





	/// <summary>Unsets user name and password and removes all LDAP configuration for the given
	/// instance and application and save it</summary>
	/// <param name="iUser">the SSO user name</param>
	/// <param name="iApplicationName">Application name</param>
	/// <param name="iInstanceName">Instance name</param>
	/// <returns type="int">
	///  0 if no problem
	///  1 for unexpected problem
	///</returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException">
	/// If something goes wrong during the execution of the method.
	///</exception>
	public virtual int unsetUserCredentials(System.String iUser, System.String iApplicationName, System.String iInstanceName)
	{
		System.Int32 returnCode;

		if (_repo != null)
		{
			if (_repo is SSOIServerRepository)
			{
				try
				{
					((SSOIServerRepository)_repo).unsetUserCredentials(iUser, iApplicationName, iInstanceName);
					((SSOIServerRepository)_repo).save();
					returnCode = 0;
				}
				catch (DirectoryAccessException e)
				{
					if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
						mon.traceText(e.getMessage());
					throw new CATServiceException(1, e.getMessage());
				}
			}
			else
				throw new CATServiceException(1, "The SSO repository doesn't implements the functianality");
		}
		else
			throw new CATServiceException(1, "The SSO repository is not implemented");

		return returnCode;
	}



	/// <summary>Getter method for SSO Token</summary>
	public virtual com.quavanex.plmsecssobase.SSOCredential getSSOToken()
	{
		System.String username = getAuthenticatedUsername();

		if (mon.isTracing(CATIMonitor.TRACE_LEVEL1))
			mon.traceText("Asking for LTPAToken");

		// The username should not be null empty
		if (username == null || username.Equals(""))
			username = " "; // space insted of "" to avoid null user name !
    
		com.quavanex.plmsecssobase.SSOCredential sso_ltpa = 
			new com.quavanex.plmsecssobase.SSOCredential();
		sso_ltpa.setCredentialName("SSOCredential");
		sso_ltpa.setCredentialApplicationID("");
		sso_ltpa.setOwner(username);
		sso_ltpa.setCredentialApplicationType("SSOCredential");

		System.String tempStr = getLtpaToken();
		// Unlike getUserCredentials, no credential is returned when no token is available.
		if (tempStr != null)
		{
			sso_ltpa.setCredentialValue(tempStr);
			return sso_ltpa;
		}

		return null;
	}







		/// <summary>The MemberwiseClone method creates a shallow copy of an Object.</summary>
		/// <returns type="java.lang.Object">
		/// A .NET Framework type that is a memberwise copy of the current Object.
		///</returns>
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}



	public override System.String ToString()
	{
		return ObjectImpl.jloToString(this);
	}

    } // end SSOServerImpl

}
