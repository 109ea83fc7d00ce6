using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
	/// <summary>
	/// The workspace tree's identifiers: a node's key is the identifier of its workspace, document
	/// or bookmark with the parameters the tree shows it with (Nickname, SharedWS, Extension...);
	/// the database knows the object by the identifier without them.
	/// </summary>
	public class PortalUIDTreeUtils
	{
		/// <summary>
		/// The identifier the database knows behind a tree node's key; null for null.
		/// </summary>
		public static PortalUID extractRealPUID(PortalUID iTreeUID)
		{
			return (iTreeUID != null) ? PortalUID.getPortalUID(iTreeUID.toStringWithoutParameters()) : null;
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
