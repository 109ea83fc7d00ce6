using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A privilege that an access control list gives, e.g. "Read Access" or "Write Access": one
	/// token a name.
	/// </summary>
	public partial class CATSecurityToken
	{
		private static java.util.Hashtable _tokens = new java.util.Hashtable();
		private System.String _name;

		private CATSecurityToken(System.String iName)
		{
			_name = iName;
		}

		/// <summary>
		/// The token of this name, made on its first use.
		/// </summary>
		public static CATSecurityToken get(System.String iName)
		{
			lock (_tokens)
			{
				CATSecurityToken token = (CATSecurityToken) _tokens.get(iName);
				if (token == null)
				{
					token = new CATSecurityToken(iName);
					_tokens.put(iName, token);
				}
				return token;
			}
		}

		public virtual System.String getName()
		{
			return _name;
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
