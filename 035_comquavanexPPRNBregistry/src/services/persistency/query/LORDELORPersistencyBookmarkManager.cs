using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	/// <summary>
	/// Keeps the bookmarks of objects in a persistency (the workspace's, for instance): made once
	/// for an environment (init), asked whether the session may bookmark into a folder type, and
	/// asked to bookmark an object under a name, answering the bookmark's identifier.
	/// </summary>
	public abstract class LORDELORPersistencyBookmarkManager
	{
		public abstract void init(CATEnvironment iEnv);

		public abstract void destroy();

		public abstract PortalUID createBookmark(CATSession iSession, PortalUID iUID, System.String iBookmarkName, System.String iFolderType);

		public abstract bool isAuthorizedToBookmark(CATSession iSession, System.String iFolderType);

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
