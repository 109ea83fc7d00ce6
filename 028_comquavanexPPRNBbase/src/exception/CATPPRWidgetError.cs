using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>CATPPRWidgetError Object.
	/// </summary>
	public class CATPPRWidgetError : CATError
	{
		public override System.Object MemberwiseClone()
		{
			// The J# runtime clone hook runs first; its result is discarded, and the returned copy
			// always comes from the base MemberwiseClone.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		//-------------------------------------------------
		// CONSTRUCTORS
		//-------------------------------------------------

		public CATPPRWidgetError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId):base(iFatherError, iComponent, iMsgId)
		{
		}

		/// <summary>
		/// Use this overload when the widget failure has no underlying throwable to wrap.
		/// </summary>
		public CATPPRWidgetError(System.String iComponent, System.String iMsgId):base(iComponent, iMsgId)
		{
		}

	} /* endclass CATPPRWidgetError */
}
