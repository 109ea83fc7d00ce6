using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Sent by a tree when a node is expanded; it carries the node's key.
	/// </summary>
	public class CATTreeExpandNotification : CATNotification
	{
		private System.String _key;

		public CATTreeExpandNotification(System.String iKey) : base("Expand")
		{
			_key = iKey;
		}

		public virtual System.String getKey()
		{
			return _key;
		}
	}
}
