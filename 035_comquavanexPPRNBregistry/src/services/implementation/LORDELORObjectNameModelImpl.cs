using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.implementation
{
	/// <summary>
	/// The name of an object: the Nickname its identifier carries; null when it carries none.
	/// </summary>
	public class LORDELORObjectNameModelImpl : LORDELORObjectNameModelIF
	{
		public LORDELORObjectNameModelImpl()
		{
		}

		public virtual System.String getObjectName(CATSession iSession, PortalUID iPortalUID)
		{
			return (iPortalUID != null) ? iPortalUID.getParameter("Nickname") : null;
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
