using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// An error of a component. Its message is the text of the message id in the component's
	/// catalog (CATMessageCatalog), or the id itself when the catalog has no such message; the
	/// father error is the one it wraps.
	/// </summary>
	public class CATError : java.lang.Exception
	{
		private java.lang.Throwable _fatherError;
		private System.String _component;
		private System.String _msgId;

		public CATError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId) : base(iMsgId, iFatherError)
		{
			_fatherError = iFatherError;
			_component = iComponent;
			_msgId = iMsgId;
		}

		public CATError(System.String iComponent, System.String iMsgId) : this(null, iComponent, iMsgId)
		{
		}

		public virtual java.lang.Throwable getFatherError()
		{
			return _fatherError;
		}

		public override System.String getMessage()
		{
			if (_component == null || _msgId == null)
				return _msgId;
			return CATSession.getCurrentSession().getMessageCatalog().get(_component, _msgId);
		}
	}
}
