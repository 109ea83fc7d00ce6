using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The login handlers of the program's HTTP exchanges (catjsyipc.CATHttpConnection): when a server
	/// or a proxy challenges a request, the registered handlers are asked in turn, and the first answer
	/// is sent with the request again.
	/// </summary>
	public class CATLogin
	{
		private static java.util.Vector _handlers = new java.util.Vector();

		public static void register(CATILogin iHandler)
		{
			lock (_handlers)
			{
				if (!_handlers.contains(iHandler))
					_handlers.addElement(iHandler);
			}
		}

		public static void unregister(CATILogin iHandler)
		{
			lock (_handlers)
			{
				_handlers.removeElement(iHandler);
			}
		}

		/// <summary>
		/// The header lines answering a server's challenge ("WWW-Authenticate: ..."), null when no
		/// handler answers.
		/// </summary>
		public static System.String[] login(System.String iChallenge)
		{
			CATILogin[] handlers = getHandlers();
			for (int i = 0; i < handlers.Length; i++)
			{
				System.String[] answer = handlers[i].login(iChallenge);
				if (answer != null)
					return answer;
			}
			return null;
		}

		/// <summary>
		/// The header lines answering a proxy's challenge ("Proxy-Authenticate: ..."), null when no
		/// handler answers.
		/// </summary>
		public static System.String[] proxyLogin(System.String iChallenge)
		{
			CATILogin[] handlers = getHandlers();
			for (int i = 0; i < handlers.Length; i++)
			{
				System.String[] answer = handlers[i].proxyLogin(iChallenge);
				if (answer != null)
					return answer;
			}
			return null;
		}

		private static CATILogin[] getHandlers()
		{
			lock (_handlers)
			{
				CATILogin[] handlers = new CATILogin[_handlers.size()];
				_handlers.copyInto(handlers);
				return handlers;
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
