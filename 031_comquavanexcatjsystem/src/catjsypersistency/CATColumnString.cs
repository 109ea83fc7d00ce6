using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// A text column of at most that many characters (0: 255).
	/// </summary>
	public class CATColumnString : CATColumn
	{
		private int _size;

		public CATColumnString(System.String iName, int iSize) : base(iName)
		{
			_size = (iSize > 0) ? iSize : 255;
		}

		public override System.String getSQLType()
		{
			return "VARCHAR(" + _size + ")";
		}
	}
}
