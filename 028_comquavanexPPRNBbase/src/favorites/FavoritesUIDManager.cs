using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.favorites
{
	/// <summary>
	/// Turns bookmarks back into the objects they mark.
	/// </summary>
	public class FavoritesUIDManager
	{
		/// <summary>
		/// The object the bookmark marks; any other object as it is.
		/// </summary>
		public static PortalUID getOriginalPortalUID(CATSession iSession, PortalUID iUID)
		{
			FavoritesServiceIF favorites = FavoritesAccessFactory.getFavoritesAccess();
			return (favorites != null && favorites.isBookmarkUID(iUID)) ? favorites.getBookmarkOriginalUid(iUID) : iUID;
		}

		public static PortalUID[] getOriginalPortalUIDs(PortalUID[] iUIDs)
		{
			if (iUIDs == null)
				return null;
			PortalUID[] uids = new PortalUID[iUIDs.Length];
			for (int i = 0; i < uids.Length; i++)
				uids[i] = getOriginalPortalUID(CATSession.getCurrentSession(), iUIDs[i]);
			return uids;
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
