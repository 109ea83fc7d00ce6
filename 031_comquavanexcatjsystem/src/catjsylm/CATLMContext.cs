using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
	/// <summary>
	/// Who asks the licence server: the user of a session.
	/// </summary>
	public class CATLMContext
	{
		private System.String _user;

		public CATLMContext(System.String iUser)
		{
			_user = iUser;
		}

		public virtual System.String getUser()
		{
			return _user;
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
