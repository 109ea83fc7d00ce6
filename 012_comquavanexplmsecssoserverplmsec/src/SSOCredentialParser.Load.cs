using System;
using com.quavanex.catjsystem;
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	public partial class SSOCredentialParser
	{
		/// <summary>The credentials of the user (of every user for SSOAdmin) in an SSOCredentialList;
		/// the default instances they name are kept for getDefaultInstanceNameForApplication.</summary>
		public virtual SSOCredential[] loadCredentials(java.io.Reader iReader, string iUser)
		{
			CATXMLNode root = CATXMLNode.createNode(iReader);
			getChildForNode(root, iUser);
			SSOCredential[] creds = new SSOCredential[_credentials.size()];
			_credentials.copyInto(creds);
			return creds;
		}
	}
}
