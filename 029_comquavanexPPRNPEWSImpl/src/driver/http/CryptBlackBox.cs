/*
 * Null-guarded password helpers: cryptPassword trims surrounding whitespace and passes the result
 * to pCryptPassword, while uncryptPassword passes its input unchanged to pUncryptPassword. A null
 * argument returns null in both cases without calling the inner method.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNPEWSImpl.driver.http
{
	public partial class CryptBlackBox
	{
		public static string cryptPassword(string password)
		{
			if (password != null)
			{
				// Trimming happens only on the crypt side, so a password with surrounding blanks
				// does not round-trip exactly through uncryptPassword.
				return pCryptPassword(com.ms.vjsharp.lang.StringImpl.trim(password));
			}
			return null;
		}
		public static string uncryptPassword(string cryptedPassword)
		{
			if (cryptedPassword != null)
			{
				return pUncryptPassword(cryptedPassword);
			}
			return null;
		}

		public CryptBlackBox()
		{
		}

		[JavaFlags(0x408004)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
