using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Positions of widgets in a page.
	/// </summary>
	public class CATPosition
	{
		/// <summary>
		/// A loose position has no size of its own: the widget fills the place it is given.
		/// </summary>
		public static bool isLooseConstr(CATRect iPosition)
		{
			return iPosition == null || iPosition.w <= 0 || iPosition.h <= 0;
		}
	}
}
