using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyenv
{
	/// <summary>
	/// A named environment that can't be read or saved.
	/// </summary>
	public class CATEnvException : CATSystemException
	{
		public CATEnvException(java.lang.Throwable iFatherError, System.String iMsgId) : base(iFatherError, "CATEnvironment", iMsgId)
		{
		}
	}
}
