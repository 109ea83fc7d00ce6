using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNPEWSImpl.driver.http
{
	/// <summary>
	/// The password encoding of the file server protocol (the Pwd parameter of /Logon): the
	/// upper-case hex digits of the password's UTF-8 bytes, which go into a URL as they are and
	/// which the server decodes back.
	/// </summary>
	public partial class CryptBlackBox
	{
		private static string pCryptPassword(string password)
		{
			return System.Convert.ToHexString(System.Text.Encoding.UTF8.GetBytes(password));
		}

		private static string pUncryptPassword(string cryptedPassword)
		{
			return System.Text.Encoding.UTF8.GetString(System.Convert.FromHexString(cryptedPassword));
		}
	}
}
