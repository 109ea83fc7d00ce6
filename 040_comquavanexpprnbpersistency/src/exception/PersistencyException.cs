using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.pprnbpersistency.exception
{
	/// <summary>
	/// A document the persistency could not store, give or remove.
	/// </summary>
	public class PersistencyException : java.lang.Exception
	{
		public PersistencyException(System.String iMessage) : base(iMessage)
		{
		}

		public PersistencyException(System.String iMessage, java.lang.Throwable iCause) : base(iMessage, iCause)
		{
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
