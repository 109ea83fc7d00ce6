using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>
	/// A controller of the navigator (the engine, the adapters' start) failed.
	/// </summary>
	public class CATPPRCtrlError : CATError
	{
		public CATPPRCtrlError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId) : base(iFatherError, iComponent, iMsgId)
		{
		}

		public CATPPRCtrlError(System.String iComponent, System.String iMsgId) : base(iComponent, iMsgId)
		{
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
