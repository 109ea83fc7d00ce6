using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// One attribute of a LORDELORAttributesDefinition: its name (internal and shown), its type,
	/// the operators a criteria may compare it with (the first one its default).
	/// </summary>
	public class LORDELORAttributeDefinition
	{
		private PPRNLSStringIF _name;
		private int _type;
		private PPRNLSStringArrayIF _operators;

		public LORDELORAttributeDefinition(PPRNLSStringIF iName, int iType)
		{
			_name = iName;
			_type = iType;
		}

		public virtual PPRNLSStringIF getName() { return _name; }
		public virtual int getType() { return _type; }
		public virtual void setOperators(PPRNLSStringArrayIF iOperators) { _operators = iOperators; }
		public virtual PPRNLSStringArrayIF getOperators() { return _operators; }

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
