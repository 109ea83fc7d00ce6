using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Where a widget stands in its parent's grid: column, row, the cells it spans, and how it
	/// stretches (horizontally, vertically).
	/// </summary>
	public class GC
	{
		public int _col;
		public int _row;
		public int _width;
		public int _height;
		public int _hStretch;
		public int _vStretch;

		public GC(int iCol, int iRow, int iWidth, int iHeight, int iHStretch, int iVStretch)
		{
			_col = iCol;
			_row = iRow;
			_width = iWidth;
			_height = iHeight;
			_hStretch = iHStretch;
			_vStretch = iVStretch;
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
