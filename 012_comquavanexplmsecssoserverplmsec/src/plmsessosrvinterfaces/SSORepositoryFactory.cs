using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsysso;

namespace com.quavanex.plmsecssoserver.plmsessosrvinterfaces
{
	/// <summary>
	/// Gives the SSO server its repository: the credentials store of plmsecssosrvimpl
	/// (SSORepository), which finds its file under the current session's CATInstallPath at each call.
	/// </summary>
	public class SSORepositoryFactory
	{
		public SSORepositoryFactory(System.String iInstallPath)
		{
		}

		public virtual DirectoryAccessInterface getSSORepository()
		{
			return new com.quavanex.plmsecssoserver.plmsecssosrvimpl.SSORepository();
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
