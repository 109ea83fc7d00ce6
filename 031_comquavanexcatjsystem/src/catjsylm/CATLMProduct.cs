using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
	/// <summary>
	/// A product the licence server knows.
	/// </summary>
	public class CATLMProduct
	{
		private System.String _name;

		public CATLMProduct(System.String iName)
		{
			_name = iName;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public override System.String ToString()
		{
			return _name;
		}
	}
}
