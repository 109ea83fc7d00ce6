using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The base of the portal's servlets. The servlet manager creates one instance per name given
	/// in resources/servlets.properties and hands it each request whose path starts with that
	/// name; iPathInfo is the rest of the path.
	/// </summary>
	public class CATServlet
	{
		public CATServlet()
		{
		}

		/// <summary>
		/// A servlet that serves nothing answers 404.
		/// </summary>
		public virtual void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			iRequest.sendError(404);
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
