/*
 * Builds a table of SSOCredentialDescriptor objects, keyed by name, from a parsed credential-set
 * XML tree, walking its nodes depth-first. Each SSOCredentialDescriptor element yields one
 * descriptor, filled from its attributes with defaults where they are absent. Callers then fetch
 * one descriptor by credential name or all of them as an array.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.plmsecssobase;
using com.ms.vjsharp;
using System.Collections;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	public partial class SSOCredentialSetParser
	{
		// XML TAGS
		public const string CREDENTIAL_SET = "SSOCredentialSet";
		public const string CREDENTIAL_DESCRIPTOR = "SSOCredentialDescriptor";
		public const string APPLICATION_TYPE = "applicationType";
		public const string TYPE = "type";
		public const string NAME = "name";
		public const string HIDDEN = "hidden";
		public const string VALIDATOR = "validator";
		public const string PASSWORD = "password";
		public const string DEFAULT_VALUE = "defaultValue";

		private SSOCredential _currentCredential = null;
		private string _currentApplicationType = null;
		/// <summary>
		/// A later descriptor with the same name replaces the earlier one, and a missing name
		/// attribute gives the key "".
		/// </summary>
		private java.util.Hashtable _descriptors = new java.util.Hashtable();

		public virtual void loadCredentialDescriptorFromXMLString(string iCredentialDescriptor)
		{
			java.io.StringReader theString = new java.io.StringReader(iCredentialDescriptor);
			loadCredentials(theString);
		}

		public virtual SSOCredentialDescriptor getDescriptor(string iCredentialName)
		{
			// Returns null for an unknown name, including when nothing was loaded.
			return (SSOCredentialDescriptor) _descriptors.get(iCredentialName);
		}

		public virtual SSOCredentialDescriptor[] getAllDescriptors()
		{
			// The array matches the table's size and is filled in Hashtable key order, which is
			// unspecified.
			SSOCredentialDescriptor[] aDescArray = new SSOCredentialDescriptor[_descriptors.size()];
			java.util.Enumeration keys = _descriptors.keys();
			int index = 0;
			while (keys.hasMoreElements())
			{
				object aKey = keys.nextElement();
				aDescArray[index++] = (SSOCredentialDescriptor) _descriptors.get(aKey);
			}
			return aDescArray;
		}


		private void getChildForNode(CATXMLNode node)
		{
			// Update parser state when reaching start of a node
			string tag = node.getTag();
			if (String.CompareOrdinal(tag, CREDENTIAL_SET) == 0)
				_currentApplicationType = node.getAttr(APPLICATION_TYPE, "");
			else if (String.CompareOrdinal(tag, CREDENTIAL_DESCRIPTOR) == 0)
			{
				SSOCredentialDescriptor aDesc = new SSOCredentialDescriptor();

				string aName = node.getAttr(NAME, "");
				aDesc.setName(aName);

				string aType = node.getAttr(TYPE, "");
				aDesc.setType(aType);

				// The null default distinguishes an absent validator from an empty one; when it is
				// absent the descriptor's validator is left untouched.
				string aValidator = node.getAttr(VALIDATOR, null);
				if (aValidator != null)
					aDesc.setValidator(aValidator);

				// Only the exact lower-case "true" sets the password or hidden flag; any other
				// value, or none, clears it.
				string isPassword = node.getAttr(PASSWORD, "false");
				if (String.CompareOrdinal(isPassword, "true") == 0)
					aDesc.setPasswordState(true);
				else
					aDesc.setPasswordState(false);

				string isHidden = node.getAttr(HIDDEN, "false");
				if (String.CompareOrdinal(isHidden, "true") == 0)
					aDesc.setHiddenState(true);
				else
					aDesc.setHiddenState(false);

				string aDefValue = node.getAttr(DEFAULT_VALUE, "");
				aDesc.setDefaultValue(aDefValue);

				_descriptors.put(aName, aDesc);
			}

			// scan over children recursively
			java.util.Enumeration aEnum = node.getChildren();
			while (aEnum.hasMoreElements())
			{
				CATXMLNode aNode = (CATXMLNode) aEnum.nextElement();
				getChildForNode(aNode);
			}
		}
	}
}
