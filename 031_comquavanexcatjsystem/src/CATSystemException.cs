using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// An error of the system's services (an environment that can't be read...).
	/// </summary>
	public class CATSystemException : CATError
	{
		public CATSystemException(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId) : base(iFatherError, iComponent, iMsgId)
		{
		}
	}
}
