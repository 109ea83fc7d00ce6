using System;
using com.quavanex.catjsystem;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	public partial class SSOCredentialSetParser
	{
		/// <summary>Reads the descriptors of an SSOCredentialSet.</summary>
		public virtual void loadCredentials(java.io.Reader iReader)
		{
			getChildForNode(CATXMLNode.createNode(iReader));
		}

		/// <summary>Reads the descriptors of a .credentialSet file; none when there is no such file.</summary>
		public virtual void loadCredentials(java.io.File iFile)
		{
			if (iFile != null && iFile.exists())
				getChildForNode(CATXMLNode.createNode(iFile));
		}
	}
}
