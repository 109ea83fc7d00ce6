using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The cookie filters of the program's HTTP exchanges (catjsyipc.CATHttpConnection): every cookie
	/// received and the cookies of every request sent pass through each registered filter in turn.
	/// </summary>
	public class CATCookieFilterManager
	{
		private static java.util.Vector _filters = new java.util.Vector();

		public static void register(CATICookieFilter iFilter)
		{
			lock (_filters)
			{
				if (!_filters.contains(iFilter))
					_filters.addElement(iFilter);
			}
		}

		public static void unregister(CATICookieFilter iFilter)
		{
			lock (_filters)
			{
				_filters.removeElement(iFilter);
			}
		}

		/// <summary>
		/// The cookies ({"Receive"|"Send", "name=value"...}) as the registered filters leave them.
		/// </summary>
		public static System.String[] filterCookies(System.String[] iCookies)
		{
			CATICookieFilter[] filters;
			lock (_filters)
			{
				filters = new CATICookieFilter[_filters.size()];
				_filters.copyInto(filters);
			}
			for (int i = 0; i < filters.Length; i++)
				iCookies = filters[i].filterCookies(iCookies);
			return iCookies;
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
