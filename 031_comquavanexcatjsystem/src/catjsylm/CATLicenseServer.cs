using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
	/// <summary>
	/// The licence server of a session: host:port from the environment value CATLicenseServer.
	/// </summary>
	public class CATLicenseServer
	{
		public const System.String SERVER_VARIABLE = "CATLicenseServer";

		public static CATLM getLM(CATSession iSession)
		{
			return new CATLM(iSession.getEnv().getValue(SERVER_VARIABLE, null));
		}

		public static CATLMContext getContext(CATSession iSession)
		{
			return new CATLMContext(iSession.getUserID());
		}
	}
}
