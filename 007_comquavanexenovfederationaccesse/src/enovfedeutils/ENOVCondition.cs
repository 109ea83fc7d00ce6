using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovfederationaccess.enovfedeutils
{
	/// <summary>
	/// One condition of a query: a field's logical name, a comparison's logical name (e.g. "=")
	/// and the value compared with.
	/// </summary>
	public class ENOVCondition
	{
		private System.String _name;
		private System.String _condition;
		private System.Object _value;

		public ENOVCondition(System.String iName, System.String iCondition, System.Object iValue)
		{
			_name = iName;
			_condition = iCondition;
			_value = iValue;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public virtual System.String getCondition()
		{
			return _condition;
		}

		public virtual System.Object getValue()
		{
			return _value;
		}

		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
