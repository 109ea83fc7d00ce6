using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A widget that is activated on the objects of its document.
	/// </summary>
	[JavaInterface]
	public interface LORDELORActivateIF
	{
		void activate();
		void activateAgain();
	}
}
