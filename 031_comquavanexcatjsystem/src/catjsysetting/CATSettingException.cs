using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsysetting
{
	/// <summary>
	/// A setting that can't be read, written or saved; iOrigin names where it came from (a
	/// repository or a class).
	/// </summary>
	public class CATSettingException : CATError
	{
		private System.String _origin;

		public CATSettingException(System.String iOrigin, System.String iComponent, System.String iMsgId) : base(iComponent, iMsgId)
		{
			_origin = iOrigin;
		}

		public CATSettingException(java.lang.Throwable iFatherError, System.String iOrigin, System.String iComponent, System.String iMsgId) : base(iFatherError, iComponent, iMsgId)
		{
			_origin = iOrigin;
		}

		public override System.String getMessage()
		{
			return _origin + ": " + base.getMessage();
		}
	}
}
