/*
 * Looks up the favorites service in the service register by a fixed key.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBbase.favorites
{
	/// <summary>
	/// Gives the favorites service: the class registered as "Service.Favorites".
	/// </summary>
	public class FavoritesAccessFactory
	{
		public static FavoritesServiceIF getFavoritesAccess()
		{
			// A null from the register passes the cast as null, which FavoritesUIDManager tests
			// for.
			return (FavoritesServiceIF) WSRegisterManager.getRegisteredInstance("Service.Favorites");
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
