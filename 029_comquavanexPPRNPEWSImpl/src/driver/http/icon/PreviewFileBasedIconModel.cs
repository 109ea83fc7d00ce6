/*
 * Supplies icon names, switching to served images for size 2: catpart and catproduct UIDs get a
 * preview URI when the session holds a token for their adapter, and jpg and gif UIDs get a
 * download URI. All other cases fall back to the inherited icon name.
 */
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.PPRNBregistry.services.implementation;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;

namespace com.quavanex.PPRNPEWSImpl.driver.http.icon
{
	public class PreviewFileBasedIconModel : LORDELORFileBasedIconModelImpl {
		/**
		 * Retrieves the icon name or preview URI for the specified portal UID.
		 * 
		 * @param iSession
		 *            The current session.
		 * @param iPortalUID
		 *            The Portal UID.
		 * @param iSize
		 *            The icon size.
		 * @return The icon name.
		 */
		public override string getIconName(com.quavanex.catjsystem.CATSession iSession,
				com.quavanex.PPRNBbase.uid.PortalUID iPortalUID, int iSize) {
			java.lang.System.err.println("getIconName uid=" + iPortalUID);

			// Only size 2 with a non-null UID is handled here; the extension test ignores case, so
			// JPG and jpg both match.
			if (iSize == 2 && iPortalUID != null) {
				string extension = iPortalUID.getExtension();
				if (extension != null) {
					extension = extension.ToLower();

					if (extension.Equals("catpart") || extension.Equals("catproduct")) {
						SessionToken token = WSRegisterManager.getRegisterManager(iSession)
								.getSessionToken(iPortalUID.getAdapter());
						// Without a session token for the UID's adapter no preview is built, and
						// the inherited icon is used instead.
						if (token == null) {
							return base.getIconName(iSession, iPortalUID, iSize);
						}

						string uri = CATServletManager.getURI(iSession,
								"pprwspreview/start?PortalUID=" + EncodeDecodeString.encode(iPortalUID.ToString()));

						return uri;
					} else if (extension.Equals("jpg") || extension.Equals("gif")) {
						string uri = CATServletManager.getURI(iSession,
								"pprwsdownload/start?PortalUID=" + EncodeDecodeString.encode(iPortalUID.ToString()));
						java.lang.System.err.println("uri=" + uri);
						return uri;
					}
				}
			}

			return base.getIconName(iSession, iPortalUID, iSize);
		}
	}
}
