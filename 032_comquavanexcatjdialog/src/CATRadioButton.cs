/*
 * Makes a radio button clear the other radio buttons under the same parent when a page posts it a
 * value.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A radio button: checking it unchecks the radio buttons beside it.
	/// </summary>
	public class CATRadioButton : CATCheckBox
	{
		public CATRadioButton()
		{
		}

		public CATRadioButton(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		internal override void setPostedValue(System.String iValue, CATNotificationList oNotifications)
		{
			// Only a non-empty posted value clears sibling radio buttons; the base call then
			// applies the value to this button itself.
			if (iValue.Length > 0 && getParent() != null)
				for (java.util.Enumeration e = getParent().getChildren(); e.hasMoreElements(); )
				{
					System.Object sibling = e.nextElement();
					if (sibling is CATRadioButton && sibling != this)
						((CATRadioButton) sibling).setState(false);
				}
			base.setPostedValue(iValue, oNotifications);
		}
	}
}
