/*
 * Acts as a single sign-on client. On construction it registers itself for login and cookie-filter
 * callbacks, and dispose undoes that registration. Credential reads and writes go to a server
 * proxy that is looked up by service name on every call. setAllCredential only stages credentials
 * in nested hashtables, and commitCredentialChanges later sends them to the server. filterCookies
 * keeps the first LtpaToken and JSESSIONID cookies it receives and appends them to outgoing
 * requests; login answers Basic challenges with that token, or else with the username and password
 * set by authenticate.
 */
using System;
using System.Collections;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlparser;
using com.quavanex.plmsecssobase;
using com.quavanex.plmsecssojclient.plmsecssojclientinterfaces;
using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;

namespace com.quavanex.plmsecssojclient
{
	public partial class SecuritySSOJClientImpl : com.quavanex.plmsecssojclient.plmsecssojclientinterfaces.SecuritySSOIJClient, com.quavanex.catjsystem.catjsyhttp.ISerializable, com.quavanex.catjsystem.catjsyhttp.IDeserializable
	{
		public SecuritySSOJClientImpl()
		{
			// Every field is given a non-null value before the registration calls below hand out
			// this, so a callback during construction sees empty strings rather than nulls.
			_ltpaToken = "";
			_sessionID = "";
			_username = "";
			_password = "";
			_applicationTypeTable = new java.util.Hashtable();
			_lastTime = 0L;
			_loginFailureCounter = 0;
			_default = new java.util.Hashtable();
			_changeIdentity = false;
			_ssoprop = null;
			com.quavanex.catjsystem.CATLogin.register(this);
			com.quavanex.catjsystem.CATCookieFilterManager.register(this);
			java.lang.System.@out.println("SSOClient Login registered");
			// _ssoprop may stay null; isEnvSecured and isSSOActivated then report false.
			_ssoprop = com.quavanex.plmsecssojclient.SecuritySSOJClientFactory.getSSOClientProperties();
			_logContentProvider = this.getLogContentProvider();
		}

		/// <summary>
		/// Returns null both when no proxy is found and when the service call throws.
		/// </summary>
		public virtual com.quavanex.plmsecssobase.SSOCredential getAuthenticationCredential()
		{
			com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer rServerProxy = this.getServer();
			if (rServerProxy != null)
			{
				try
				{
					return rServerProxy.getSSOToken();
				}
				catch (com.quavanex.catjwsinfra.CATServiceException e)
				{
					e.printStackTrace();
					return null;
				}
			}
			else
				return null;
		}
		/// <summary>
		/// Returns an empty string rather than null on either failure path; authenticate and
		/// isAuthenticationTokenValid compare against this value.
		/// </summary>
		public virtual String getAuthenticatedUsername()
		{
			com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer rServerProxy = this.getServer();
			if (rServerProxy != null)
			{
				try
				{
					String lRes = rServerProxy.getAuthenticatedUsername();
					return lRes;
				}
				catch (com.quavanex.catjwsinfra.CATServiceException e)
				{
					e.printStackTrace();
					return "";
				}
			}
			else
				return "";
		}
		/// <summary>
		/// Both failure paths return an empty array instead of null.
		/// </summary>
		public virtual com.quavanex.plmsecssobase.SSOCredential[] getAllCredentialsForApplication(String iApplicationTypeName, String iApplicationInstanceName)
		{
			com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer rServerProxy = this.getServer();
			if (rServerProxy != null)
			{
				try
				{
					com.quavanex.plmsecssobase.SSOCredential[] lRes;
					lRes = rServerProxy.getUserCredentials(iApplicationTypeName, iApplicationInstanceName);
					return lRes;
				}
				catch (com.quavanex.catjwsinfra.CATServiceException e)
				{
					e.printStackTrace();
					return new com.quavanex.plmsecssobase.SSOCredential[0];
				}
			}
			else
			{
                java.lang.System.@out.println("The server proxy couldn't be retrieve");
				return new com.quavanex.plmsecssobase.SSOCredential[0];
			}
		}
		/// <summary>
		/// If the first credential is named "SSO", only that one is used, as the authentication
		/// token, and the rest are ignored. An empty array throws at iValues[0]. Otherwise
		/// credentials are staged as type, then instance, then credential name, then credential,
		/// and a repeated name overwrites. For example ("T","A",[user,pwd],true) stages
		/// T→A→{user,pwd} and records A as T's default.
		/// </summary>
		public virtual void setAllCredential(String iApplicationTypeName, String iApplicationInstanceName, com.quavanex.plmsecssobase.SSOCredential[] iValues, bool isDefault)
		{
			if (iValues[0].getCredentialName().Equals("SSO"))
				this.setAuthenticationCredential(iValues[0]);
			else
			{
				if (isDefault)
					_default.put(iApplicationTypeName, iApplicationInstanceName);
				java.util.Hashtable lApplicationInstanceNameTable = (java.util.Hashtable)_applicationTypeTable.get(iApplicationTypeName);
				if (lApplicationInstanceNameTable == null)
				{
					lApplicationInstanceNameTable = new java.util.Hashtable();
					_applicationTypeTable.put(iApplicationTypeName, lApplicationInstanceNameTable);
				}
				java.util.Hashtable lCredentialsTable = (java.util.Hashtable)lApplicationInstanceNameTable.get(iApplicationInstanceName);
				if (lCredentialsTable == null)
				{
					lCredentialsTable = new java.util.Hashtable();
					lApplicationInstanceNameTable.put(iApplicationInstanceName, lCredentialsTable);
				}
				for(int i = 0; i < iValues.Length; i++)
					lCredentialsTable.put(iValues[i].getCredentialName(), iValues[i]);
			}
		}
		/// <summary>
		/// Sends one setUserCredentials call per staged type and instance pair, then returns OK.
		/// The staged tables are not cleared, so a second commit sends them again. An exception
		/// stops the loop and returns KO, and calls already made stay sent.
		/// </summary>
		public virtual int commitCredentialChanges()
		{
			com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer rServerProxy = this.getServer();
			if (rServerProxy != null)
			{
				try
				{
					for(java.util.Enumeration mainEnum = _applicationTypeTable.keys(); mainEnum.hasMoreElements(); )
					{
						String aApplicationTypeName = (String)mainEnum.nextElement();
						java.util.Hashtable lApplicationInstanceNameTable = (java.util.Hashtable)_applicationTypeTable.get(aApplicationTypeName);
						for(java.util.Enumeration applicationInstanceEnum = lApplicationInstanceNameTable.keys(); applicationInstanceEnum.hasMoreElements(); )
						{
							String aApplicationInstanceName = (String)applicationInstanceEnum.nextElement();
							java.util.Hashtable lCredentialsTable = (java.util.Hashtable)lApplicationInstanceNameTable.get(aApplicationInstanceName);
							com.quavanex.plmsecssobase.SSOCredential[] aSSOCredentials = new com.quavanex.plmsecssobase.SSOCredential[lCredentialsTable.size()];
							java.util.Enumeration credentialEnum = lCredentialsTable.keys();
							// The assignment sits in the increment clause, so the loop body is
							// empty; the array is filled in enumeration order.
							for(int i=0; credentialEnum.hasMoreElements(); aSSOCredentials[i++] = (com.quavanex.plmsecssobase.SSOCredential)lCredentialsTable.get(credentialEnum.nextElement()))
								;
							bool isDefault = this.getDefaultInstanceName(aApplicationTypeName).Equals(aApplicationInstanceName);
							// A default recorded by setAllCredential takes precedence over the one
							// from getDefaultInstanceName.
							if (_default.get(aApplicationTypeName) != null)
								isDefault = aApplicationInstanceName.Equals((String) _default.get(aApplicationTypeName));
							rServerProxy.setUserCredentials(aApplicationTypeName, aApplicationInstanceName, aSSOCredentials, isDefault);
						}
					}
					return OK;
				}
				catch (com.quavanex.catjwsinfra.CATServiceException e)
				{
					e.printStackTrace();
					return KO;
				}
			}
			else
			{
                java.lang.System.@out.println("The server proxy couldn't be retrieve");
				return KO;
			}
		}

		/// <summary>
		/// Looks the proxy up anew on every call and does not cache it; the result may be null.
		/// </summary>
		private com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer getServer()
		{
			com.quavanex.catjwsinfra.CATServiceManager rMngr = com.quavanex.catjwsinfra.CATServiceManager.getInstance();
			return (com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer)rMngr.findService("com:quavanex:plmsecssoserver:plmsecssosrvimpl:SSOServerImpl");
		}
		public virtual void setAuthenticationCredential(com.quavanex.plmsecssobase.SSOCredential iValue)
		{
			com.quavanex.catjsystem.CATSession rSession = com.quavanex.catjsystem.CATSession.getCurrentSession();
			// The token is kept both in _ltpaToken, for login and filterCookies, and in the
			// session's volatile "SSOToken" property.
			if (iValue != null && !iValue.Equals(""))
			{
				_ltpaToken = iValue.getCredentialValue();
				rSession.setVolatileProperty("SSOToken", _ltpaToken);
			}
			else
			{
				// Clearing sets both the field and the session property to an empty string.
				_ltpaToken = "";
				rSession.setVolatileProperty("SSOToken", "");
			}
		}
		public virtual String[] login(String input)
		{
			// Throttle: a call within 1500 ms of the last accepted call increments the counter.
			// With calls at 0, 1000, 2000, 3000 and 4000 ms, the counter reaches 4 on the fifth
			// call, which returns null. A rejected call returns before _lastTime is updated, so
			// the window still runs from the last accepted call.
			long lCurrentTime = java.lang.System.currentTimeMillis();
			if (lCurrentTime - _lastTime <= 1500)
			{
				_loginFailureCounter++;
				if (_loginFailureCounter > 3)
				{
					return null;
				}
			}
			else
				_loginFailureCounter = 0;
			_lastTime = lCurrentTime;
  
			// Only Basic challenges get an answer. A stored token wins over a username and
			// password.
			if (input.StartsWith("WWW-Authenticate: Basic"))
			{
				//Application Case
				if (!_ltpaToken.Equals(""))
				{
					String[] lRes = new String[1];
					// A token captured by filterCookies already holds the whole "LtpaToken=..."
					// text.
					lRes[0] = "Cookie:" + _ltpaToken;
					return lRes;
				}
				//User Case
				else if (!_username.Equals("") && !_password.Equals(""))
				{
					// Basic scheme: "user:password" encoded in base64.
					String lAuthString = _username + ":" + _password;
					String lAuthStringEncoded = com.quavanex.catjsystem.catjsyxmlparser.Util.base64(com.ms.vjsharp.lang.StringImpl.getBytes(lAuthString));
					String[] lRes = new String[1];
					lRes[0] = "Authorization: Basic " + lAuthStringEncoded;
					return lRes;
				}
			}
			return null;
		}
		public virtual String[] proxyLogin(String arg0)
		{
			// Returns null for every input.
			return null;
		}
		public virtual void authenticate(String iUsername, String iPassword)
		{
			// Null arguments become empty strings, and the token is cleared so the next login
			// answers with Basic credentials.
			if (iUsername == null)
				_username = "";
			else
				_username = iUsername;
			if (iPassword == null)
				_password = "";
			else
				_password = iPassword;
			_ltpaToken = "";

			// Logging
			String lUsername = getAuthenticatedUsername();
			String lLogContent = "";
			// Success means the server-reported username equals iUsername; a null iUsername
			// therefore always logs a failure.
			if (lUsername.Equals(iUsername))
				lLogContent = _logContentProvider.onAuthenticationSuccess(lUsername);
			else
				lLogContent = _logContentProvider.onAuthenticationFailure(lUsername);
			this.sendLog(lLogContent);

		}
		public virtual void dispose()
		{
			// Undoes the constructor's registrations.
			com.quavanex.catjsystem.CATLogin.unregister(this);
			com.quavanex.catjsystem.CATCookieFilterManager.unregister(this);
		}
		public virtual String[] filterCookies(String[] iCookies)
		{
			// Element 0 is a direction marker, "Receive" or "Send". A "Receive" array needs a
			// second element, or the access at index 1 throws.
			if (iCookies.Length > 0)
			{
				if (iCookies[0].Equals("Receive"))
				{
					if (iCookies[1].StartsWith("LtpaToken="))
					{
						// Only the first token received is kept, and later ones do not replace it.
						// The captured cookie is removed from the result, leaving only the marker.
						if (_ltpaToken == null || _ltpaToken.Equals(""))
							_ltpaToken = iCookies[1];
						String[] lCookies3 = new String[1];
						lCookies3[0] = iCookies[0];
						iCookies = lCookies3;
					}
					else if (iCookies[1].StartsWith("JSESSIONID="))
					{
						if (_sessionID == null || _sessionID.Equals(""))
							_sessionID = iCookies[1];
						String[] lCookies3 = new String[1];
						lCookies3[0] = iCookies[0];
						iCookies = lCookies3;
					}
				}
				else if (iCookies[0].Equals("Send"))
				{
					// The token goes at index lStart and the session at the last index. With
					// ["Send","a=1"] and both values set, the result is
					// ["Send","a=1",token,session]. With only the session set, it is
					// ["Send","a=1",session].
					int lStart = iCookies.Length;
					int lAddSize = iCookies.Length;
					// An empty string means no value is stored. A null _ltpaToken here throws.
					if (!_ltpaToken.Equals(""))
						lAddSize++;
					if (!_sessionID.Equals(""))
						lAddSize++;
					String[] lCookies3 = new String[lAddSize];
					for(int i = 0; i < iCookies.Length; i++)
						lCookies3[i] = iCookies[i];
					if (!_ltpaToken.Equals(""))
						lCookies3[lStart] = _ltpaToken;
					if (!_sessionID.Equals(""))
						lCookies3[lAddSize - 1] = _sessionID;
					iCookies = lCookies3;
				}
			}
			return iCookies;
		}

		/// <summary>
		/// Reads nothing from the stream.
		/// </summary>
		public virtual void deserialize(java.io.InputStream stream)
		{
		}

		public virtual bool isAuthenticationTokenValid()
		{
			// Counts the token as valid whenever the server reports a non-empty username.
			String lUsername = this.getAuthenticatedUsername();
			if (lUsername != null && !lUsername.Equals(""))
				return true;
			return false;
		}
		public virtual bool isEnvSecured()
		{
			if (_ssoprop == null)
				return false;
			// A missing property counts as "no"; the "yes" test ignores case.
			String lResult = _ssoprop.getProperty("SSOSecuredEnvironment", "no");
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(lResult, "yes"))
				return true;
			return false;
		}
		public virtual bool isSSOActivated()
		{
			if (_ssoprop == null)
				return false;
			// Same case-insensitive "yes" test as isEnvSecured, on "SSOActivated".
			String lResult = _ssoprop.getProperty("SSOActivated", "no");
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(lResult, "yes"))
				return true;
			return false;
		}

		public new virtual object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded; the copy returned comes from
			// base.MemberwiseClone.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}


		// Fields
		public const String  LOG_CONTENT_CLASSNAME = "LogContentClassname";

		/// <summary>
		/// Holds either a raw cookie string from filterCookies or a credential value from
		/// setAuthenticationCredential.
		/// </summary>
		private String  _ltpaToken;
		private String  _sessionID;
		private String  _username;
		private String  _password;
		private java.util.Hashtable  _applicationTypeTable;
		/// <summary>
		/// Time in milliseconds of the last accepted login call; it starts at 0, so the first call
		/// always resets the counter.
		/// </summary>
		private long _lastTime;
		private int _loginFailureCounter;
		/// <summary>
		/// Maps an application type name to the instance name marked as its default.
		/// </summary>
		private java.util.Hashtable  _default;
		private bool _changeIdentity;
		private String  _logToSend;
		private com.quavanex.plmsecssobase.ISSOLogContentProvider  _logContentProvider;
		private java.util.Properties  _ssoprop;

		/// <summary>
		/// Result codes returned by commitCredentialChanges.
		/// </summary>
		public const  int OK = 0;
		public const  int KO = -1;

		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor  mon;
	}
}
