using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsysso
{
	/// <summary>
	/// The encoding of the tokens that the SSO login servlet exchanges with its clients; the class
	/// is named by the setting CATLoginCryptImpl (repository SSOConfig, else the environment).
	/// </summary>
	[JavaInterface]
	public interface CryptInterface
	{
		System.String crypt(System.String iText);

		System.String uncrypt(System.String iText);
	}
}
