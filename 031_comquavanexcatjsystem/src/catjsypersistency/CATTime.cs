using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// The value of a time of day column.
	/// </summary>
	public class CATTime : java.util.Date
	{
		public CATTime(long iTime) : base(iTime)
		{
		}
	}
}
