using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A cookie filter registered with CATCookieFilterManager. It is given the cookies of an HTTP
	/// exchange as "name=value" strings after a direction marker at index 0: {"Receive", cookie} for a
	/// cookie a server set, {"Send", cookies...} for those a request is about to carry; it answers the
	/// array to go on with (cookies removed or added).
	/// </summary>
	[JavaInterface]
	public interface CATICookieFilter
	{
		System.String[] filterCookies(System.String[] iCookies);
	}
}
