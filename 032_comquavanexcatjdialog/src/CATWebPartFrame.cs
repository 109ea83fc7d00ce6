using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A frame shown as a part of the portal page.
	/// </summary>
	public class CATWebPartFrame : CATFrame
	{
		public CATWebPartFrame()
		{
		}

		public CATWebPartFrame(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}
	}
}
