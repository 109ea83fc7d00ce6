using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Told of each request the servlet manager served (CATServletManager.addRequestListener):
	/// the servlet's name, the path after it, the session and the request with its answer. A
	/// listener that has nothing to do with a request keeps the default, which does nothing.
	/// </summary>
	[JavaInterface]
	public interface CATRequestListener
	{
		void requestServed(System.String iServlet, System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
		}
	}
}
