using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A login handler registered with CATLogin: given the challenge line of a server
	/// ("WWW-Authenticate: Basic realm=...") or of a proxy ("Proxy-Authenticate: ..."), it answers the
	/// header lines to send the request again with ("Authorization: Basic ...", "Cookie:..."), or null.
	/// </summary>
	[JavaInterface]
	public interface CATILogin
	{
		System.String[] login(System.String iChallenge);

		System.String[] proxyLogin(System.String iChallenge);
	}
}
