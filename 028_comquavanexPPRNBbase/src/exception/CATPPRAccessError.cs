using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>
	/// An object or a service of an adapter can't be reached. Its message is the text of the
	/// message id in the component's catalog, where /p1, /p2... stand for the parameters set.
	/// </summary>
	public class CATPPRAccessError : CATError
	{
		private java.util.Hashtable _parameters = new java.util.Hashtable();

		public CATPPRAccessError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId) : base(iFatherError, iComponent, iMsgId)
		{
		}

		public virtual void setParameter(int iIndex, System.String iValue)
		{
			_parameters.put(new java.lang.Integer(iIndex), (iValue != null) ? iValue : "");
		}

		public override System.String getMessage()
		{
			System.String message = base.getMessage();
			for (java.util.Enumeration e = _parameters.keys(); message != null && e.hasMoreElements(); )
			{
				java.lang.Integer index = (java.lang.Integer) e.nextElement();
				message = message.Replace("/p" + index.intValue(), (System.String) _parameters.get(index));
			}
			return message;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
