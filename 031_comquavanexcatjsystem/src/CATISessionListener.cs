using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Told when a session closes.
	/// </summary>
	[JavaInterface]
	public interface CATISessionListener
	{
		void close(CATSession iSession);
	}
}
