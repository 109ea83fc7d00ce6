using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A frame that groups widgets under a title.
	/// </summary>
	public class CATFrame : CATDialog
	{
		public CATFrame()
		{
		}

		public CATFrame(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}
	}
}
