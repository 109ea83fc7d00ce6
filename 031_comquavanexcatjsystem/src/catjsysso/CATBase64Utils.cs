using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsysso
{
	/// <summary>
	/// Base64 text of binary values (RFC 4648, with padding, no line breaks).
	/// </summary>
	public partial class CATBase64Utils
	{
		public static System.String encode(sbyte[] iBytes)
		{
			return System.Convert.ToBase64String((byte[]) (System.Array) iBytes);
		}

		/// <summary>
		/// The bytes of Base64 text; a text that is not Base64 is an IllegalArgumentException.
		/// </summary>
		public static sbyte[] decode(System.String iText)
		{
			try
			{
				return (sbyte[]) (System.Array) System.Convert.FromBase64String(iText);
			}
			catch (System.FormatException e)
			{
				throw new java.lang.IllegalArgumentException(e.Message);
			}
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
