using com.quavanex.catjsystem;
using com.ms.vjsharp;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	/// <summary>
	/// Its request half is in SSOLogServlet.Request.cs.
	/// </summary>
	public partial class SSOLogServlet:CATServlet
	{
		public SSOLogServlet()
		{
		}
	}
}
