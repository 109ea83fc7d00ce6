using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBbase.icon
{
	/// <summary>
	/// The icons of the types of objects: the graphic registered as "Icon.&lt;type&gt;" (the type as
	/// it is, else in lower case), else the one registered as "Icon.Default".
	/// </summary>
	public class IconsServices
	{
		public static System.String getIconName(CATSession iSession, System.String iType)
		{
			System.String icon = (iType != null) ? WSRegisterManager.getRegistryValue("Icon." + iType) : null;
			if (icon == null && iType != null)
				icon = WSRegisterManager.getRegistryValue("Icon." + iType.ToLower());
			return (icon != null) ? icon : WSRegisterManager.getRegistryValue("Icon.Default");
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
