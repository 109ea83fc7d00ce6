using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBbase.uid
{
	/// <summary>
	/// Helpers on portal identifiers.
	/// </summary>
	public class PortalUIDServices
	{
		/// <summary>
		/// The identifier of that string form; null when it is not one.
		/// </summary>
		public static PortalUID convertToUID(System.String iUID)
		{
			return PortalUID.getPortalUID(iUID);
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
