/*
 * Gives a remote file a name even when the inherited model has none.
 */
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.implementation;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.driver.http.namemodel
{
	public class LORDELORRemoteFileNameModel : LORDELORObjectNameModelImpl {
		/**
		 * Retrieves the object name corresponding to the specified portal UID.
		 */
		public override string getObjectName(com.quavanex.catjsystem.CATSession iSession,
				com.quavanex.PPRNBbase.uid.PortalUID iPortalUID) {
			// A null or empty inherited name is replaced by the part of the ID after the last /
			// or, failing that, the last \\; for example, a/b/c.txt gives c.txt. With neither
			// separator, the null or empty value is returned unchanged.
			string objectName = base.getObjectName(iSession, iPortalUID);

			if (objectName == null || objectName.Length == 0) {
				int index = iPortalUID.getID().LastIndexOf('/');
				if (index == -1) {
					index = iPortalUID.getID().LastIndexOf('\\');
					if (index == -1)
						return objectName;
				}
				return iPortalUID.getID().Substring(index + 1);
			} else
				return objectName;
		}
	}
}
