/*
 * Holds a width and a height in two public fields, stored as given with no range check, so zero or
 * negative values pass through unchanged.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A width and a height, in pixels.
	/// </summary>
	public class CATSize
	{
		public int w;
		public int h;

		public CATSize(int iW, int iH)
		{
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
