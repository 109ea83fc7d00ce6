/*
 * Serves per-user SSO credentials, reading the store through loadCredentials and saving it through
 * writeCredentials. Loaded data is nested java.util.Hashtable levels: for one user it runs
 * application, instance, then credential name to SSOCredential, while the SSOAdmin load adds a
 * user level on top. Reads load the requested user's view. Changes load the SSOAdmin view, edit it
 * in place and write all of it back. Default instance names are not kept in those tables; they are
 * read and set through _currentParser after a load.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.plmsecssobase;
using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;
using com.ms.vjsharp;
using System.Collections;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	// Credential Authenication Server
	public partial class SSORepository:SSOIServerRepository
	{

		/// <summary>
		/// Used only for level-1 tracing of requests.
		/// </summary>
		private static CATIMonitor mon;

		/// <summary>
		/// Starts null and is read right after loadCredentials, so that call must leave a parser
		/// here or the default-instance methods throw NullReferenceException.
		/// </summary>
		private SSOCredentialParser _currentParser = null;
		private java.util.Hashtable _credentialPerUser = null;

		public SSORepository()
		{
			_credentialPerUser = new java.util.Hashtable();
		}


		public virtual int init(string iServerName)
		{
			return 0;
		}

		public virtual int save()
		{
			return 0;
		}

		public virtual int rollback()
		{
			return 0;
		}


		public virtual string getDefaultInstanceName(string iUser, string iApplicationName)
		{

			// Retrieve all credentials and return the one corresponding to user
			java.util.Hashtable fromDB = loadCredentials("Server", iUser);
			return _currentParser.getDefaultInstanceNameForApplication(iUser, iApplicationName);
		}

		public virtual void setDefaultInstanceName(string iUser, string iApplicationName, string iInstanceName)
		{

			// Retrieve all credentials and return the one corresponding to user
			java.util.Hashtable fromDB = loadCredentials("Server", "SSOAdmin");
			// The default is recorded in the parser, and the full SSOAdmin view loaded just before
			// is then written back.
			_currentParser.setDefaultInstanceNameForApplication(iUser, iApplicationName, iInstanceName);
			writeCredentials(fromDB);
		}


		public virtual SSOCredential[] getUserCredentials(string iUser, string iApplication, string iInstanceName)
		{

			if (mon.isTracing(1))
				mon.traceText("Asking for Classic Credentials");


			// A null or empty instance name means the user's default instance is used, e.g. with
			// default "prod" the result comes from fromDB[iApplication]["prod"].
			if (iInstanceName == null)
				iInstanceName = "";


			bool readOnlyDefault = String.CompareOrdinal(iInstanceName, "") == 0;

			java.util.Hashtable appData = null;

			// The load comes before the default lookup because the default is read from
			// _currentParser; this single-user table is keyed by application first.
			java.util.Hashtable fromDB = loadCredentials("server", iUser);
			if (readOnlyDefault)
				iInstanceName = _currentParser.getDefaultInstanceNameForApplication(iUser, iApplication);

			if (iInstanceName != null)
			{
				if (fromDB != null)
				{
					// A missing application yields an empty table and a missing instance yields
					// null, and both end in an empty array, as does having no default instance.
					java.util.Hashtable instData = (java.util.Hashtable) fromDB.get(iApplication);
					if (instData != null)
						appData = (java.util.Hashtable) instData.get(iInstanceName);
					else
						appData = new java.util.Hashtable();
				}
				else
					appData = new java.util.Hashtable();

				if (appData == null)
					return new SSOCredential[0];

				int count = appData.size();
				if (count < 1)
					return new SSOCredential[0];

				// Filled in Hashtable key order, which is unspecified.
				SSOCredential[] creds = new SSOCredential[count];
				java.util.Enumeration keys = appData.keys();

				int index = 0;
				while (keys.hasMoreElements())
				{
					string aKey = (string) keys.nextElement();
					creds[index++] = (SSOCredential) appData.get(aKey);
				}

				return (creds);

			}
			else
				return new SSOCredential[0];
		}


		public virtual int setUserCredentials(string iUser, string iApplication, string iInstanceName, SSOCredential[] iValues)
		{

			if (mon.isTracing(1))
				if (iValues != null)
				{
					mon.traceText("Entering setAllCredentials(" + iApplication + "," + iInstanceName);
					mon.traceText("where values = ");
					for (int i = 0; i < iValues.Length; i++)
						mon.traceText(iValues[i].ToString());
				}
				else
					mon.traceText("Entering Repository to delete instance");


			java.util.Hashtable FromDB = loadCredentials("Server", "SSOAdmin");

			if (FromDB == null)
				FromDB = new java.util.Hashtable();

			java.util.Hashtable UserData = (java.util.Hashtable) FromDB.get(iUser);

			if (UserData == null)
			{
				UserData = new java.util.Hashtable();
				FromDB.put(iUser, UserData);
			}

			// appli
			java.util.Hashtable AppData = (java.util.Hashtable) UserData.get(iApplication);
			if (AppData == null)
			{
				AppData = new java.util.Hashtable();
				UserData.put(iApplication, AppData);
			}

			// Missing levels are created on the way down, so deleting an unknown instance still
			// leaves empty user and application entries in what is written.
			java.util.Hashtable InstData = (java.util.Hashtable) AppData.get(iInstanceName);
			if (InstData == null)
			{
				InstData = new java.util.Hashtable();
				AppData.put(iInstanceName, InstData);
			}

			if (iValues != null)
			{
				for (int i = 0; i < iValues.Length; i++)
					InstData.put(iValues[i].getCredentialName(), iValues[i]);
			}
			else
				AppData.remove(iInstanceName);


			writeCredentials(FromDB);
			return 0;
		}


		/// <summary>
		///  Get instance name registered for an user and application
		///  @param iUser user to get instances for
		///  @param iApplicationName application type to get instances from
		/// </summary>
		public virtual string[] getUserApplicationInstances(string iUser, string iApplicationName)
		{

			if (mon.isTracing(1))
				mon.traceText("Getting registered Instances for Application : " + iApplicationName);

			// Only instance names are gathered here, as keys; the values are placeholders.
			java.util.Hashtable threeLevelsMap = new java.util.Hashtable();

			java.util.Hashtable credentialsFromBD = loadCredentials("Server", iUser);
			if (credentialsFromBD != null)
			{
				java.util.Hashtable instanceMap = (java.util.Hashtable) credentialsFromBD.get(iApplicationName);

				if (instanceMap != null)
				{
					// taking only names. there are several credentials per application not to take in account here
					java.util.Enumeration keys = instanceMap.keys();
					while (keys.hasMoreElements())
						threeLevelsMap.put(keys.nextElement(), "");
				}

				// Now, copy map keys into array
				int i = 0;
				// An empty array results both when the load returns null and when the application
				// has no instances.
				string[] names = new string[threeLevelsMap.size()];
				java.util.Enumeration keys2 = threeLevelsMap.keys();
				while (keys2.hasMoreElements())
				{
					names[i] = (string) keys2.nextElement();
					if (mon.isTracing(1))
						mon.traceText("" + names[i]);
					i++;
				}

				return names;
			}

			return new string[0];
		}

		private java.io.File getFile()
		{

			string fname = getFilename();
			return new java.io.File(fname);
		}

		private string getFilename()
		{
			// E.g. CATInstallPath "C:\inst;D:\more" gives
			// "C:\inst\resources\credentials\SSOServer.credentials".
			string fname = java.io.File.separator + "resources" + java.io.File.separator + "credentials" + java.io.File.separator + "SSOServer.credentials";
			CATSession session = CATSession.getCurrentSession();
			string path = session.getEnv().getValue("CATInstallPath", "");
			java.util.StringTokenizer tok = new java.util.StringTokenizer(path, ";" + java.io.File.pathSeparator);
			// Only the first entry of CATInstallPath (';' or the platform's separator between entries)
			// is used. An empty value makes nextToken throw NoSuchElementException.
			string firstPath = tok.nextToken();
			fname = firstPath + fname;

			return (fname);
		}


		public virtual string[] getAllRegisteredApplication()
		{
			return new string[0];
		}


		public virtual SSOCredentialDescriptor[] getApplicationDescriptors(string iApplicationName)
		{
			return new SSOCredentialDescriptor[0];
		}

		public virtual void unsetUserCredentials(string iUser, string iApplicationName, string iInstanceName)
		{
			// Deletion is setUserCredentials with null values.
			setUserCredentials(iUser, iApplicationName, iInstanceName, null);
		}

		public virtual int isAuthorised(string iUser, string iApplication)
		{
			// Returns 0 when the loaded table has an entry for iApplication and 1 otherwise,
			// including when the load returns null.
			java.util.Hashtable creds = loadCredentials("", iUser);

			if (creds != null)
			{
				object pdm = creds.get(iApplication);
				if (pdm == null)
					return 1;
				else
					return 0;
			}
			else
				return 1;
		}


		public virtual int check(string iUser, string iCredentialClient, string iInfo)
		{
			return 0;
		}

		/// <summary>
		/// Implementation of getApplicationInfo server side method -FOR PDM COMPATIBILITY-
		/// This method is calling getUserCredentials with no instance specified (special PDM case)
		/// </summary>
		public virtual int getApplicationInfo(string iUser, string iApplication, string iSystem, string infoName, java.lang.StringBuffer oValue, string iSecurityManagerCredential)
		{

			// With a null instance, getUserCredentials uses the default instance. Only the first
			// credential named infoName is appended, nothing is appended if none matches, and 0 is
			// returned either way.
			SSOCredential[] creds = getUserCredentials(iUser, iApplication, null);
			for (int i = 0; i < creds.Length; i++)
				if (String.CompareOrdinal(creds[i].getCredentialName(), infoName) == 0)
				{
					oValue.append(creds[i].getCredentialValue());
					break;
				}

			return 0;
		}

		public virtual string[] getAllSSOUsers()
		{

			// The top-level keys of the SSOAdmin view are user names; if the load returns null, a
			// single empty-string name is returned.
			java.util.Hashtable cred = loadCredentials("Server", "SSOAdmin");
			if (cred != null)
			{
				java.util.Enumeration eUser = cred.keys();
				java.util.Vector aList = new java.util.Vector();
				while (eUser.hasMoreElements())
					aList.addElement(eUser.nextElement());

				string[] aResult = new string[aList.size()];
				for (int i = 0; i < aList.size(); i++)
					aResult[i] = (string) aList.elementAt(i);

				return aResult;
			}
			//Utilisateur par defaut
			else
			{
				string[] aResult = new string[1];
				aResult[0] = "";
				return aResult;
			}
		}
	}
}
// End of Class SSORepository
