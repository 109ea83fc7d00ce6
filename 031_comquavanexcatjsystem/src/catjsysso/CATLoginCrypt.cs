using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsysso
{
	/// <summary>
	/// The default CryptInterface of the SSO login servlet (CATLoginCryptImpl unset): a token is sent
	/// as the Base64 text of its UTF-8 bytes. A text that is not Base64 uncrypts to "".
	/// </summary>
	[JavaInterfaces("1;com/quavanex/catjsystem/catjsysso/CryptInterface;")]
	public class CATLoginCrypt : CryptInterface
	{
		public CATLoginCrypt()
		{
		}

		public virtual System.String crypt(System.String iText)
		{
			return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(iText));
		}

		public virtual System.String uncrypt(System.String iText)
		{
			try
			{
				return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(iText.Trim()));
			}
			catch (System.FormatException)
			{
				return "";
			}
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
