using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// The value of a date column.
	/// </summary>
	public class CATDate : java.util.Date
	{
		public CATDate(long iTime) : base(iTime)
		{
		}
	}
}
