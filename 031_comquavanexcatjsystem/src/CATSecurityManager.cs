/*
 * Tells whether a session's user is a portal administrator: it looks the user up by login in the
 * session's PO and checks membership in the group whose ID is exactly "Administrators". The stored
 * environment is not used by isAdministrator.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypo;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The server "CATSecurityManager" of an environment: tells the portal's administrators, the
	/// users of the PO group "Administrators".
	/// </summary>
	public class CATSecurityManager
	{
		public const System.String ADMINISTRATORS = "Administrators";

		private CATEnvironment _env;

		public CATSecurityManager(CATEnvironment iEnv)
		{
			_env = iEnv;
		}

		public virtual bool isAdministrator(CATSession iSession)
		{
			CATPO po = iSession.getPO();
			CATIUser user = po.getUserFromLogin(iSession.getUserID());
			for (java.util.Enumeration e = po.getGroups(); e.hasMoreElements(); )
			{
				CATIGroup group = (CATIGroup) e.nextElement();
				// Groups are scanned in order and the first match returns true; if no group has
				// that exact (case-sensitive) ID, the answer is false.
				if (group.getID().Equals(ADMINISTRATORS) && group.isMember(user))
					return true;
			}
			return false;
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
