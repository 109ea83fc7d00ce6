/*
 * Turns one portal UID into the XML translate message returned by translate, using the
 * DeclarativeFile setting adapter for the target OS. Native viewer formats get a URL message built
 * from the session's server name, servlet root and encoded UID. catproduct files get a DMU Builder
 * request that names the UID under the File adapter. Other types get a path message with any
 * leading environment prefix removed.
 */
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.catjsystem.catjsyenv;
using java.util;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{
	/**
	 * Converts file uids to CATTranslate objects with no translation happens.
	 * For native data it composes an URL of the format :
	 * [HTTP server][application root]pprwsdownload/start?PortalUID=[PortalUID]
	 */

	public class DeclarativeFileTranslateService : ITranslateService {

		private static CATTrace _trace = new CATTrace("convertor");

		public virtual string getName() {
			return "DeclarativeFileTranslateService";
		}

		public virtual int getVersion() {
			return 0;
		}

		public virtual string translate(PortalUID uid) {

			string os = "NONE";
			string mode = "url";
			// The defaults NONE and url stay in force when loading the settings throws; the error
			// is printed and translation continues.
			try {
				LORDELORSettingAdapter configAdapter = LORDELORSettingAdapter.loadSettingAdapter("DeclarativeFile");
				if (configAdapter.getOS() != null)
					os = configAdapter.getOS().ToUpper();
				mode = configAdapter.getParameterValue("Mode");
				if (mode == null)
					mode = "url";
			} catch (CATPPRAccessError e) {
				e.printStackTrace();
			}

			Hashtable parameters = uid.extractParameters();
			string nickname = "NoName";
			// NoName is used only when the UID has no parameters; if parameters exist but lack
			// Nickname, the Hashtable lookup yields null.
			if (parameters != null)
				nickname = (string) parameters.get("Nickname");
			string initPath = uid.ToString();

			UIDTranslateUtils01 tsu = new UIDTranslateUtils01(nickname, initPath, uid.getType());

			_trace.println(getName() + " called");

			// May be null; the URL below then uses an empty server name and the root /.
			CATSession iSession = CATSession.getCurrentSession();

			string docType = uid.getType();
			bool generativeShape = LORDELORViewerServices.isViewerFormatNative(iSession,docType);
			_trace.println("nativeData=" + (generativeShape ? "true" : "false"));
			if (generativeShape) {

      string catroot = "/";
      if (iSession != null) {
          com.quavanex.catjsystem.catjsyenv.CATEnvironment catenv = iSession.getEnv();
          catroot = catenv.getValue("CATServletRootURI", "/");
      }
      string servername = (iSession != null) ? (string) iSession.getProperty("HTTP.Server") : "";
      string initURL = servername+catroot+
          "pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(uid.ToString());
				tsu.initWithDefTypeUrl(initURL);
			} else {
				// Lower-cased so that CATProduct and catproduct both take the Builder branch.
				docType = docType.ToLower();
				_trace.println("type=" + docType);
				if (docType.Equals("catproduct")) {
					Hashtable requestParam = new Hashtable(3);
					PortalUID uid2 = PortalUID.getPortalUID("File", uid.getEnvironment(), uid.getID(),
							uid.getType());
					requestParam.put("source", uid.getAdapter());
					requestParam.put("origin", uid.getEnvironment());
					requestParam.put("UId", uid2.ToString());
					tsu.initWithDefTypeDMU(os, "Builder", requestParam);
				} else {
					string path = uid.getID();
					string environment = uid.getEnvironment();
					// For example, environment E and ID E:dir/a.txt give the path dir/a.txt; the
					// comparison is ordinal, so case must match exactly.
					if (path.StartsWith(environment + ":", System.StringComparison.Ordinal)) {
						int l = environment.Length;
						path = path.Substring(l + 1);
					}
					tsu.initWithDefTypePath(os, path);
				}
			}
			string testString = tsu.getXMLStream();
			_trace.println("TranslateMessage=" + testString);
			return testString;
		}
	}
}
