using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A table model whose cells have types: 0 text, 1 text with its image, 2 check box.
	/// </summary>
	[JavaInterface]
	public interface CATTableModelTypeEx
	{
		int getType(int iRow, int iColumn);
	}
}
