using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services.naming
{
	/// <summary>
	/// The names of the objects of the adapters: their name models (classes registered as "&lt;Adapter&gt;.ObjectNameModel").
	/// </summary>
	public class LORDELORObjectNameServices
	{
		public static LORDELORObjectNameModelIF getObjectNameModel(CATSession iSession, System.String iAdapter)
		{
			return (LORDELORObjectNameModelIF) WSRegisterManager.getRegisteredInstance(iAdapter + ".ObjectNameModel");
		}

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
