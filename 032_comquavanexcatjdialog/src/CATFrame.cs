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

		private java.util.Hashtable _resizable = new java.util.Hashtable();

		/// <summary>
		/// How much the column of the grid stretches when the frame grows.
		/// </summary>
		public virtual void setColumnResizable(int iColumn, int iWeight)
		{
			_resizable.put("column" + iColumn, new java.lang.Integer(iWeight));
		}

		/// <summary>
		/// How much the row of the grid stretches when the frame grows.
		/// </summary>
		public virtual void setRowResizable(int iRow, int iWeight)
		{
			_resizable.put("row" + iRow, new java.lang.Integer(iWeight));
		}
	}
}
