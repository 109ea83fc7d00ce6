using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A system service (an environment, a setting manager) that can't be made.
	/// </summary>
	public class CATSystemException : CATError
	{
		public CATSystemException(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId) : base(iFatherError, iComponent, iMsgId)
		{
		}
	}
}
