/*
 * Declares a translate service whose helper turns a portal UID into a DMU translate message and
 * whose static buildUrl composes a download URL for a UID. The message depends on a numeric
 * document type: the bit with value 4 gives a Builder request, a 3D viewer format gives a Utility
 * request, and anything else records an error on the helper.
 */
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{
	/**
	 * Converts file uids to CATTranslate objects straight 3Ddoc, no translation
	 * happens.
	 */
	public partial class DeclarativeFileTranslate3DService : ITranslateService {
		private static CATTrace _trace = new CATTrace("convertor");

		public virtual string getName() {
			return "DeclarativeFileTranslateService";
		}

		public virtual int getVersion() {
			return 0;
		}

		/// <summary>
		/// Fills and returns the same helper passed in. For example, docType 6 has 6 &amp; 4 == 4,
		/// so it takes the Builder branch before the 3D check is made.
		/// </summary>
		private UIDTranslateUtils01 buildTranslateMessage(UIDTranslateUtils01 tsu, string os, int docType, PortalUID uid) {

			java.lang.System.@out.println("buildTranslateMessage docType *" + docType + "*");
			// DMU document
			if ((docType & 4) == 4) {
				java.lang.System.@out.println("buildTranslateMessage docType 4");
				java.util.Hashtable requestParam = new java.util.Hashtable(3);
				// Rebuilds the UID under the File adapter, keeping environment, ID and type, while
				// source still carries the original adapter.
				PortalUID uid2 = PortalUID.getPortalUID("File", uid.getEnvironment(), uid.getID(),
						uid.getType());
				requestParam.put("source", uid.getAdapter());
				requestParam.put("origin", uid.getEnvironment());
				requestParam.put("UId", uid2.ToString());
				tsu.initWithDefTypeDMU(os, "Builder", requestParam);
			} else if (LORDELORViewerServices.isViewerFormatType3D(docType)) {
				string environment = uid.getEnvironment();
				string path = uid.getID();
				// Strips a leading environment name and colon, so environment E with ID E:x/y.cgr
				// leaves x/y.cgr; the result is then stored in double quotes under key f.
				if (path.StartsWith(environment + ":", System.StringComparison.Ordinal)) {
					int l = environment.Length;
					path = path.Substring(l + 1);
				}
				java.util.Hashtable requestParam = new java.util.Hashtable(1);
				requestParam.put("f", "" + '"' + path + '"' + "");
				tsu.initWithDefTypeDMU(os, "Utility", requestParam);

			} else
				tsu.errorMessage("ErrorRemoteFile_03", "Document type is not a 3D document");

			return tsu;
		}
		
		public static string buildUrl(CATSession iSession, PortalUID iUid)
		{
			string catroot = "/";
			string servername = "";
			if (iSession != null) {
				com.quavanex.catjsystem.catjsyenv.CATEnvironment catenv = iSession.getEnv();
				catroot = catenv.getValue("CATServletRootURI", "/");
				servername = (string) iSession.getProperty("HTTP.Server");
			}

			return servername + catroot + "pprwsdownload/start?PortalUID="
			+ EncodeDecodeString.encode(iUid.ToString());
		}
	}
}
