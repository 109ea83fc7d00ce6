using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A key tree model that knows each key's father.
	/// </summary>
	[JavaInterface]
	public interface CATKeyTreeModelFatherEx
	{
		System.String getFatherKey(System.String iKey);
	}
}
