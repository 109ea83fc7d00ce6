using com.quavanex.catjsystem;
using com.ms.vjsharp;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	/// <summary>
	/// No members of its own; all behaviour comes from CATServlet.
	/// </summary>
	public partial class SSOLogServlet:CATServlet
	{
		public SSOLogServlet()
		{
		}
	}
}
