/*
 * Turns a parsed XML credential document into SSOCredential objects by walking its nodes
 * depth-first. User, Application and ApplicationInstance elements update context fields that every
 * nested Credential element copies. An ApplicationInstance marked default="true" is recorded as
 * that user's default for the application. Each credential gets the descriptor matching its name
 * from the application's .credentialSet file, which SSOCredentialSetParser parses and which is
 * cached per path. Unless the requested user is SSOAdmin, other users' subtrees are skipped.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.plmsecssobase;
using com.ms.vjsharp;
using System.Collections;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	public partial class SSOCredentialParser
	{
		/// <summary>
		/// Root directory handed to CATUtilities.searchFile when locating .credentialSet descriptor
		/// files.
		/// </summary>
		private string _installPath = "";
		/// <summary>
		/// SSOCredentialSetParser cache keyed by descriptor path, so a found .credentialSet file is
		/// parsed once; a path whose file was not found is never cached.
		/// </summary>
		private java.util.Hashtable _credentialSetParser = new java.util.Hashtable();
		/// <summary>
		/// Context set by the enclosing User, Application and ApplicationInstance elements and
		/// stamped onto each Credential beneath them; values persist until the next such element
		/// overwrites them.
		/// </summary>
		private string _currentApplicationType = null;
		private string _currentDescriptorFile = null;
		private string _currentApplicationID = null;
		private string _currentUsername = null;
		/// <summary>
		/// Collects every credential built in getChildForNode; nothing in that method clears it.
		/// </summary>
		private java.util.Vector _credentials = new java.util.Vector();
		/// <summary>
		/// Default instance names keyed as user + "." + application, e.g. user u1 and application
		/// App give "u1.App".
		/// </summary>
		private java.util.Hashtable _defaultPerApplication = new java.util.Hashtable();

		// XML TAGS
		public const string SSO_ADMIN = "SSOAdmin";
		public const string CREDENTIAL_LIST = "SSOCredentialList";
		public const string USER = "User";
		public const string APPLICATION = "Application";
		public const string NAME = "name";
		public const string FILE = "file";
		public const string APPLICATION_INSTANCE = "ApplicationInstance";
		public const string CREDENTIAL = "Credential";
		public const string DEFAULT = "default";


		public SSOCredentialParser(string iInstallPath)
		{
			_installPath = iInstallPath;
		}

		public virtual SSOCredential[] loadCredentialsFromXMLString(string iCredentials, string iUser)
		{
			java.io.StringReader theString = new java.io.StringReader(iCredentials);
			return loadCredentials(theString, iUser);
		}


		public virtual string getDefaultInstanceNameForApplication(string iUser, string iApplication)
		{
			return (String) _defaultPerApplication.get((iUser + ".") + iApplication);
		}


		public virtual void setDefaultInstanceNameForApplication(string iUser, string iApplication, string iInstanceName)
		{
			// iInstanceName must not be null, as java.util.Hashtable rejects null values.
			_defaultPerApplication.put((iUser + ".") + iApplication, iInstanceName);
		}

		private void getChildForNode(CATXMLNode node, string iUser)
		{
			// Update parser state when reaching start of a node
			string tag = node.getTag();
			if (String.CompareOrdinal(tag, USER) == 0)
			{
				// The name is stored before the check, and the return skips only this User
				// element's children, so another user's credentials are built only when iUser is
				// SSOAdmin.
				_currentUsername = node.getAttr(NAME, "");

				// if user is not current one, stop parsing
				if (String.CompareOrdinal(_currentUsername, iUser) != 0 && String.CompareOrdinal(iUser, SSO_ADMIN) != 0)
					return;
			}
			else if (String.CompareOrdinal(tag, APPLICATION) == 0)
			{
				_currentApplicationType = node.getAttr(NAME, "");
				// With "/" as separator and application App this gives
				// "/resources/credentials/App.credentialSet", searched relative to _installPath.
				_currentDescriptorFile = (((((((java.io.File.separator + "resources") + java.io.File.separator) + "credentials") + java.io.File.separator) + _currentApplicationType) + ".credentialSet"));
			}
			else if (String.CompareOrdinal(tag, APPLICATION_INSTANCE) == 0)
			{
				_currentApplicationID = node.getAttr(NAME, "");
				string isDefault = node.getAttr(DEFAULT, "false");
				// Only the exact string "true" marks a default; a later default instance for the
				// same user and application replaces an earlier one.
				if (String.CompareOrdinal(isDefault, "true") == 0)
					_defaultPerApplication.put((_currentUsername + ".") + _currentApplicationType, _currentApplicationID);
			}
			else if (String.CompareOrdinal(tag, CREDENTIAL) == 0)
			{
				SSOCredential aCredential = new SSOCredential();
				string aName = node.getAttr(NAME, "");
				aCredential.setCredentialName(aName);
				aCredential.setCredentialApplicationID(_currentApplicationID);
				aCredential.setCredentialApplicationType(_currentApplicationType);
				aCredential.setOwner(_currentUsername);

				string aValue = node.getContent();
				aCredential.setCredentialValue(aValue);

				// Find descriptor corresponding to credential set (from cache or load from .credentialSet)
				SSOCredentialSetParser aCredSetParser = (SSOCredentialSetParser) _credentialSetParser.get(_currentDescriptorFile);
				// If the file is missing, the empty parser is not cached, so every later
				// credential of that application searches again and repeats the warning, and
				// getDescriptor then returns null.
				if (aCredSetParser == null)
				{
					aCredSetParser = new SSOCredentialSetParser();

					java.io.File aFile = CATUtilities.searchFile(_installPath, _currentDescriptorFile);
					if (aFile != null)
					{
						aCredSetParser.loadCredentials(aFile);
						_credentialSetParser.put(_currentDescriptorFile, aCredSetParser);
					}
					else
						System.Console.Out.WriteLine("Warning : " + _currentDescriptorFile+" not found in the runtime !!!!");

				}
				SSOCredentialDescriptor aDesc = aCredSetParser.getDescriptor(aName);
				aCredential.setDescriptor(aDesc);
				_credentials.addElement(aCredential);
			}


			// scan over children recursively
			java.util.Enumeration aEnum = node.getChildren();
			// Depth-first order means the context fields set by a parent are in place before its
			// children are visited.
			while (aEnum.hasMoreElements())
			{
				CATXMLNode aNode = (CATXMLNode) aEnum.nextElement();
				getChildForNode(aNode, iUser);
			}
		}
	}
}
