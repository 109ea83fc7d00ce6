using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
	/// <summary>
	/// Globally unique ids for new workspaces, folders and documents: 32 upper-case hex digits.
	/// </summary>
	public class GUIDGenerator
	{
		public static System.String generate()
		{
			return System.Guid.NewGuid().ToString("N").ToUpperInvariant();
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
