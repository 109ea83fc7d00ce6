/*
 * Hands out ISOAPCall objects, each a new SOAPCall bound to the given upload URI.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	public sealed class SOAPCallFactory
	{
		/// <summary>
		/// Nothing is cached, so every call returns a fresh instance.
		/// </summary>
		public static ISOAPCall getSOAPCall(System.String uploadURI)
		{
			return new SOAPCall(uploadURI);
		}

	    public object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
		    return ObjectImpl.jloToString(this);
		}
	}
}
