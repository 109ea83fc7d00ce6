using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.icon;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.implementation
{
	/// <summary>
	/// The icon of an object after its file type: the icon registered for its extension
	/// (IconsServices), whatever the size asked for.
	/// </summary>
	public class LORDELORFileBasedIconModelImpl : LORDELORIconModelIF
	{
		public LORDELORFileBasedIconModelImpl()
		{
		}

		public virtual System.String getIconName(CATSession iSession, PortalUID iPortalUID, int iSize)
		{
			return (iPortalUID != null) ? IconsServices.getIconName(iSession, iPortalUID.getExtension()) : null;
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
