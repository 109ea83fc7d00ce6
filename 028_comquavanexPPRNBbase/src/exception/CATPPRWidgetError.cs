/*
 * Holds an error whose message text can contain numbered /p markers, and fills each marker with a
 * value stored by setParameter each time the message is read.
 */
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
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		//-------------------------------------------------
		// CONSTRUCTORS
		//-------------------------------------------------

		public CATPPRWidgetError(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId):base(iFatherError, iComponent, iMsgId)
		{
		}

		public CATPPRWidgetError(System.String iComponent, System.String iMsgId):base(iComponent, iMsgId)
		{
		}

		/// <summary>
		/// The value that stands for /p&lt;index&gt; in the message.
		/// </summary>
		public virtual void setParameter(int iIndex, System.String iValue)
		{
			// A null value is stored as an empty string, so its marker is removed from the
			// message; setting the same index again replaces the earlier value.
			_parameters.put(new java.lang.Integer(iIndex), (iValue != null) ? iValue : "");
		}

		public override System.String getMessage()
		{
			System.String message = base.getMessage();
			// If the base message is null, the loop is skipped and null is returned.
			for (java.util.Enumeration e = _parameters.keys(); message != null && e.hasMoreElements(); )
			{
				java.lang.Integer index = (java.lang.Integer) e.nextElement();
				// For example, "Widget /p1 failed" with parameter 1 set to "Tab" reads "Widget Tab
				// failed".
				message = message.Replace("/p" + index.intValue(), (System.String) _parameters.get(index));
			}
			return message;
		}

		private java.util.Hashtable _parameters = new java.util.Hashtable();

	} /* endclass CATPPRWidgetError */
}
