using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBregistry.wec
{
	/// <summary>
	/// A failure of a WEC persistency (WECPersistencyIF): its reason code (10 save, 20 restore,
	/// 30 bookmark, 40 delete) and the error under it.
	/// </summary>
	public class WECException : java.lang.Exception
	{
		private int _reason;

		public WECException(int iReason, java.lang.Throwable iParent) : base("WEC error " + iReason, iParent)
		{
			_reason = iReason;
		}

		public virtual int getReasonCode()
		{
			return _reason;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
