using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A widget that a browser plug-in fills: the page carries the plug-in's tag with what it is
	/// to show; the plug-in itself is not part of the portal.
	/// </summary>
	public class CATViewer : CATDialog
	{
		public CATViewer()
		{
		}

		public CATViewer(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}
	}
}
