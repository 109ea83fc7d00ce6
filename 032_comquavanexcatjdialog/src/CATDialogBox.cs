/*
 * Keeps enabled flags and fallback titles for the box's OK, Apply and Cancel buttons. getButtons
 * drops any button disabled by a setter or marked "false" in the definition, and takes each title
 * from the catalog. postAction sends a notification only for an action that names one of the
 * buttons getButtons returns.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A box with OK, Apply and Cancel buttons at its foot; each sends its notification (OK, Apply, Cancel).
	/// </summary>
	public class CATDialogBox : CATFrame
	{
		public CATDialogBox()
		{
		}

		public CATDialogBox(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		/// <summary>
		/// Index 0 is OK, 1 Apply and 2 Cancel, the same order as the names in getButtons, so the
		/// arrays must stay aligned.
		/// </summary>
		private bool[] _enabled = new bool[] { true, true, true };
		private System.String[] _titles = new System.String[] { "OK", "Apply", "Cancel" };
		private int _style;

		public virtual void setOKEnable(bool iEnable)
		{
			_enabled[0] = iEnable;
		}

		public virtual void setAPPLYEnable(bool iEnable)
		{
			_enabled[1] = iEnable;
		}

		public virtual void setCANCELEnable(bool iEnable)
		{
			_enabled[2] = iEnable;
		}

		public virtual void setOKTitle(System.String iTitle)
		{
			_titles[0] = iTitle;
		}

		public virtual void setCANCELTitle(System.String iTitle)
		{
			_titles[2] = iTitle;
		}

		public virtual void setStyle(int iStyle)
		{
			_style = iStyle;
		}

		/// <summary>
		/// The buttons shown, each {notification name, title}.
		/// </summary>
		public virtual System.String[][] getButtons()
		{
			java.util.Vector buttons = new java.util.Vector();
			System.String[] names = new System.String[] { "OK", "Apply", "Cancel" };
			// Example: with Apply="false" in the definition, only OK and Cancel are returned, and
			// each title comes from the catalog key "<name>.OK" or "OK" before falling back to
			// _titles.
			for (int i = 0; i < names.Length; i++)
				if (_enabled[i] && (_definition == null || !"false".Equals(_definition.getAttr(names[i], null))))
					buttons.addElement(new System.String[] { names[i], getNLS(names[i], _titles[i]) });
			System.String[][] result = new System.String[buttons.size()][];
			buttons.copyInto(result);
			return result;
		}

		internal override void postAction(System.String iAction, CATNotificationList oNotifications)
		{
			// The shown buttons are worked out again here, so an action posted for a hidden or
			// disabled button sends no notification.
			System.String[][] buttons = getButtons();
			for (int i = 0; i < buttons.Length; i++)
				if (buttons[i][0].Equals(iAction))
					oNotifications.add(this, new CATNotification(iAction));
		}
	}
}
