using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A menu model whose items may be shown disabled.
	/// </summary>
	[JavaInterface]
	public interface CATMenuModelDisabledEx
	{
		bool isDisabled(System.String iCommandID, System.Object iContext);
	}
}
