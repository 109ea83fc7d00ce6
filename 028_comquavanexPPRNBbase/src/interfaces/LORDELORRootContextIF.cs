using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
	/// <summary>
	/// The context a tree walker walks in.
	/// </summary>
	[JavaInterface]
	public interface LORDELORRootContextIF
	{

	}
}
