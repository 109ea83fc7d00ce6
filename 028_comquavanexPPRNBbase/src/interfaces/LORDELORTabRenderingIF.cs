using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// How an object's properties are shown in tabs.
	/// </summary>
	[JavaInterface]
	public interface LORDELORTabRenderingIF
	{

	}
}
