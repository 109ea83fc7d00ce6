using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// A service that gives how a viewer opens the objects of an adapter.
	/// </summary>
	[JavaInterface]
	public interface ITranslateService
	{
		System.String getName();
		int getVersion();
	}
}
