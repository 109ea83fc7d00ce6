using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A page of tabs; the selection is the name of the tab shown.
	/// </summary>
	public class CATTabPage : CATFrame
	{
		public CATTabPage()
		{
		}

		public CATTabPage(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private java.util.Vector _tabs = new java.util.Vector();
		private System.String _selection;

		/// <summary>
		/// Adds a tab of that name; its page is the child frame of the same name.
		/// </summary>
		public virtual void addTab(System.String iName)
		{
			_tabs.addElement(iName);
			if (_selection == null)
				_selection = iName;
		}

		public virtual System.String[] getTabs()
		{
			System.String[] tabs = new System.String[_tabs.size()];
			_tabs.copyInto(tabs);
			return tabs;
		}

		public virtual System.String getSelection()
		{
			return _selection;
		}

		internal override void postAction(System.String iAction, CATNotificationList oNotifications)
		{
			if (!_tabs.contains(iAction))
				return;
			_selection = iAction;
			oNotifications.add(this, new CATNotification("Select"));
		}
	}
}
