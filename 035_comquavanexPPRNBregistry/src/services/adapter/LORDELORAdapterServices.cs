using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services.adapter
{
	/// <summary>
	/// What the portal shows of an adapter: its message catalog (registered as
	/// "&lt;Adapter&gt;.Catalog", else the catalog named as the adapter) and its name in it
	/// ("AdapterName").
	/// </summary>
	public class LORDELORAdapterServices
	{
		public static System.String getMessageCatalogNameForAdapter(CATSession iSession, System.String iAdapter)
		{
			System.String catalog = WSRegisterManager.getRegistryValue(iAdapter + ".Catalog");
			return (catalog != null) ? catalog : iAdapter;
		}

		public static System.String getAdapterNLSName(CATSession iSession, System.String iAdapter)
		{
			return iSession.getMessageCatalog().getCatalog(getMessageCatalogNameForAdapter(iSession, iAdapter)).getProperty("AdapterName", iAdapter);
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
