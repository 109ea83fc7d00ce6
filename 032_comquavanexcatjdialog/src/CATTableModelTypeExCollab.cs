using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A table model that marks the cells naming a live user and how each cell renders.
	/// </summary>
	[JavaInterface]
	public interface CATTableModelTypeExCollab
	{
		bool isALiveName(int iRow, int iColumn);
		int getRenderType(int iRow, int iColumn);
	}
}
