using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Pages shown one at a time: the child frames, in order. Its position is the name of the page shown; Previous, Next, Finish and Cancel send their notifications.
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

		internal override void postAction(System.String iAction, CATNotificationList oNotifications)
		{
			if (iAction.Equals("Previous") || iAction.Equals("Next") || iAction.Equals("Finish") || iAction.Equals("Cancel"))
				oNotifications.add(this, new CATNotification(iAction));
		}
	}
}
