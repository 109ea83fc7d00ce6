using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Gives the text a widget shows for one of its items.
	/// </summary>
	[JavaInterface]
	public interface CATITranslator
	{
		System.String translate(CATDialog iDialog, System.String iTag);
	}
}
