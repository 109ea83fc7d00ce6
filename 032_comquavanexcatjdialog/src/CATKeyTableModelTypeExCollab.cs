using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A key table model that marks the cells naming a live user and how each cell renders.
	/// </summary>
	[JavaInterface]
	public interface CATKeyTableModelTypeExCollab
	{
		bool isALiveName(System.String iKey, int iColumn);
		int getRenderType(System.String iKey, int iColumn);
	}
}
