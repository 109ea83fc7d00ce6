using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Sent when a menu item is chosen: the item's command, and the context the menu was opened
	/// on (a table's cell, a tree's key or node).
	/// </summary>
	public class CATMenuNotification : CATNotification
	{
		private System.Object _context;
		private System.String _command;

		public CATMenuNotification()
		{
		}

		public CATMenuNotification(System.String iName) : base(iName)
		{
		}

		public virtual void set(System.Object iContext, System.String iCommand)
		{
			_context = iContext;
			_command = iCommand;
		}

		public virtual System.String getCommand()
		{
			return _command;
		}

		public virtual System.Object getContext()
		{
			return _context;
		}
	}
}
