using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Pages shown one at a time: the child frames, in order. Its position is the name of the page shown; Previous, Next, Finish and Cancel send their notifications, each shown when it is handled.
	/// </summary>
	public class CATWizard : CATFrame
	{
		public CATWizard()
		{
		}

		public CATWizard(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private int _position;

		private java.util.Vector getPages()
		{
			java.util.Vector pages = new java.util.Vector();
			for (java.util.Enumeration e = getChildren(); e.hasMoreElements(); )
				pages.addElement(e.nextElement());
			return pages;
		}

		public virtual System.String getPosition()
		{
			java.util.Vector pages = getPages();
			return (_position < pages.size()) ? ((CATDialog) pages.elementAt(_position)).getName() : null;
		}

		public virtual void moveNext()
		{
			if (_position < getPages().size() - 1)
				_position++;
		}

		public virtual void movePrevious()
		{
			if (_position > 0)
				_position--;
		}

		internal bool isCurrentPage(CATDialog iPage)
		{
			return iPage.getName().Equals(getPosition());
		}

		/// <summary>
		/// The buttons shown, each {notification name, title}: those whose callback the definition
		/// names (on&lt;Name&gt;), all of them for a wizard made without one.
		/// </summary>
		public virtual System.String[][] getButtons()
		{
			java.util.Vector buttons = new java.util.Vector();
			System.String[][] all = new System.String[][] { new System.String[] { "Previous", "< Previous" }, new System.String[] { "Next", "Next >" }, new System.String[] { "Finish", "Finish" }, new System.String[] { "Cancel", "Cancel" } };
			for (int i = 0; i < all.Length; i++)
				if (_definition == null || _definition.getAttr("on" + all[i][0], null) != null)
					buttons.addElement(new System.String[] { all[i][0], getNLS(all[i][0], all[i][1]) });
			System.String[][] result = new System.String[buttons.size()][];
			buttons.copyInto(result);
			return result;
		}

		internal override void postAction(System.String iAction, CATNotificationList oNotifications)
		{
			if (iAction.Equals("Previous") || iAction.Equals("Next") || iAction.Equals("Finish") || iAction.Equals("Cancel"))
				oNotifications.add(this, new CATNotification(iAction));
		}
	}
}
