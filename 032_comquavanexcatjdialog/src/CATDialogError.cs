using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// An error to show the user: its class (a box's title) and its details.
	/// </summary>
	public class CATDialogError : CATError
	{
		private System.String _class;
		private System.String _details;

		public CATDialogError(System.String iClass, System.String iDetails) : base(null, null, iDetails)
		{
			_class = iClass;
			_details = iDetails;
		}

		public virtual System.String getMessageClass()
		{
			return _class;
		}

		public virtual System.String getMessageDetails()
		{
			return _details;
		}
	}
}
