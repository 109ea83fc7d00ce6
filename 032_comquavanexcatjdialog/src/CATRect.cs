using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A rectangle: position and size of a widget, or four margins.
	/// </summary>
	public class CATRect
	{
		public int x;
		public int y;
		public int w;
		public int h;

		public CATRect(int iX, int iY, int iW, int iH)
		{
			x = iX;
			y = iY;
			w = iW;
			h = iH;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
