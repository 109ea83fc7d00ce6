using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The frame of a whole document.
	/// </summary>
	public class CATDialogFrame : CATFrame
	{
		public CATDialogFrame()
		{
		}

		public CATDialogFrame(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}
	}
}
